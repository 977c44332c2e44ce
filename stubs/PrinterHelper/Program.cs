// Stand-in for the printer helper program (PrinterHelper.exe) that lies in the install folder and installs,
// updates, adds, repairs and removes the program's printers. It keeps the printer store (PrinterStore); the
// program's printers sit on a port of the "pdfcmon" monitor, whose description is the program that the port
// hands print jobs to (-portapplication).
// Call: PrinterHelper installprinter|updateprinter|addprinter|repairprinter|uninstallprinter [-name=A,B]
//       [-portapplication=PATH] [-server] [-packageaware] [-installCertificateSilently] [-log=FILE]
// Writes what it does to the -log file and ends with 0, or with 1 for a call it cannot do (the store stays as it was).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrinterHelperTool
{
    internal static class Program
    {
        private const string Monitor = "pdfcmon";
        private const string PortName = "pdfcmon:";
        private const int CannotDo = 1;

        private static int Main(string[] args)
        {
            var options = new Dictionary<string, string>();
            foreach (var option in args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)))
                options[option[0].TrimStart('-').ToLowerInvariant()] = option.Length > 1 ? option[1] : "";

            var log = new List<string> { "PrinterHelper " + string.Join(" ", args) };
            var store = PrinterStore.Load();
            var error = Run(args.FirstOrDefault()?.ToLowerInvariant(), options, store, log);
            if (error == null)
                store.Save();
            else
                log.Add("Error: " + error);

            if (options.TryGetValue("log", out var logFile) && logFile != "")
                File.WriteAllLines(logFile, log);
            return error == null ? 0 : CannotDo;
        }

        // Does the command on the store; returns why it cannot be done, or null.
        private static string Run(string command, Dictionary<string, string> options, PrinterStore store, List<string> log)
        {
            options.TryGetValue("portapplication", out var application);
            var names = options.TryGetValue("name", out var nameList)
                ? nameList.Split(',').Select(n => n.Trim('"', ' ')).Where(n => n != "").ToList()
                : new List<string>();
            var ports = store.Ports.Where(p => p.Monitor.Equals(Monitor, StringComparison.OrdinalIgnoreCase)).Select(p => p.Name).ToList();

            if ((command == "installprinter" || command == "addprinter" || command == "repairprinter") && names.Count == 0)
                return "no printer name given (-name=)";
            if ((command == "installprinter" || command == "updateprinter" || command == "repairprinter") && string.IsNullOrEmpty(application))
                return "no port application given (-portapplication=)";

            switch (command)
            {
                case "installprinter":
                case "repairprinter":
                    if (options.ContainsKey("installcertificatesilently"))
                        log.Add("Driver certificate installed silently");
                    var port = SetPorts(store, ports, application, log);
                    var kind = (options.ContainsKey("server") ? " for the server" : "") + (options.ContainsKey("packageaware") ? " with a package-aware driver" : "");
                    foreach (var name in names)
                    {
                        var existingIndex = store.Printers.FindIndex(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                        if (existingIndex >= 0 && command == "installprinter")
                            return $"printer \"{name}\" exists";
                        if (existingIndex >= 0)
                            store.Printers.RemoveAt(existingIndex);
                        store.Printers.Add((name, port));
                        log.Add($"Printer \"{name}\" {(existingIndex >= 0 ? "repaired" : "installed")}{kind} on port {port}");
                    }
                    return null;
                case "updateprinter":
                    if (ports.Count == 0)
                        return "no port of the monitor " + Monitor + " to update";
                    SetPorts(store, ports, application, log);
                    return null;
                case "addprinter":
                    if (ports.Count == 0)
                        return "no port of the monitor " + Monitor + " to add printers to";
                    foreach (var name in names)
                    {
                        if (store.Printers.Any(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                            return $"printer \"{name}\" exists";
                        store.Printers.Add((name, ports[0]));
                        log.Add($"Printer \"{name}\" added on port {ports[0]}");
                    }
                    return null;
                case "uninstallprinter":
                    foreach (var printer in store.Printers.Where(p => ports.Contains(p.Port)).ToList())
                    {
                        store.Printers.Remove(printer);
                        log.Add($"Printer \"{printer.Name}\" removed");
                    }
                    store.Ports.RemoveAll(p => ports.Contains(p.Name));
                    log.Add("Ports of the monitor " + Monitor + " removed: " + ports.Count);
                    return null;
                default:
                    return "unknown command \"" + command + "\"";
            }
        }

        // Makes the monitor's ports hand print jobs to the given program, adding one where there is none; returns the first.
        private static string SetPorts(PrinterStore store, List<string> ports, string application, List<string> log)
        {
            if (ports.Count == 0)
                ports.Add(PortName);
            store.Ports.RemoveAll(p => ports.Contains(p.Name));
            foreach (var port in ports)
            {
                store.Ports.Add((port, Monitor, application));
                log.Add($"Port {port} of the monitor {Monitor} hands print jobs to {application}");
            }
            return ports[0];
        }
    }
}
