// Part of the stand-in for the printer helper program: the printer store that it keeps and that the spooler
// stand-in (stubs/Spooler/winspool.c) answers from. The file named by PRINTER_STORE, else ~/.spooler/printers.txt;
// one line per entry, fields split by tabs: "printer <name> <port>" and "port <name> <monitor> <description>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrinterHelperTool
{
    internal class PrinterStore
    {
        private readonly string _path;

        private PrinterStore(string path)
        {
            _path = path;
        }

        public List<(string Name, string Port)> Printers { get; } = new List<(string, string)>();

        public List<(string Name, string Monitor, string Description)> Ports { get; } = new List<(string, string, string)>();

        public static PrinterStore Load()
        {
            var path = Environment.GetEnvironmentVariable("PRINTER_STORE");
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".spooler", "printers.txt");

            var store = new PrinterStore(path);
            foreach (var fields in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][])
            {
                if (fields[0] == "printer" && fields.Length >= 3)
                    store.Printers.Add((fields[1], fields[2]));
                else if (fields[0] == "port" && fields.Length >= 4)
                    store.Ports.Add((fields[1], fields[2], fields[3]));
            }
            return store;
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllLines(_path, Ports.Select(p => $"port\t{p.Name}\t{p.Monitor}\t{p.Description}")
                .Concat(Printers.Select(p => $"printer\t{p.Name}\t{p.Port}")));
        }
    }
}
