/* Stand-in for the Windows print spooler (winspool.drv): EnumPrinters at level 5 and EnumPorts at level 2.
 * Mono loads it in place of winspool.drv (built as libwinspool.drv.so by stubs/PrinterHelper/PrinterHelper.csproj).
 * It answers from the printer store that the printer helper stand-in keeps: the file named by PRINTER_STORE,
 * else ~/.spooler/printers.txt (none: no printers and no ports); one line per entry, fields split by tabs:
 *   printer <name> <port>
 *   port <name> <monitor> <description>   (the description is the program the port hands print jobs to)
 * Every printer of the store is a local printer of this machine, so the flags and the server name are not read.
 * Strings are UTF-8 (Mono marshals CharSet.Auto as UTF-8 off Windows). As the spooler does, a call without a
 * buffer, or with one too small, fails with ERROR_INSUFFICIENT_BUFFER and gives the size needed. */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_INVALID_LEVEL 124
#define PRINTER_ATTRIBUTE_LOCAL 0x40
#define PORT_TYPE_WRITE 0x1
#define MAX_FIELDS 3

typedef struct
{
    char *pPrinterName;
    char *pPortName;
    uint32_t Attributes;
    uint32_t DeviceNotSelectedTimeout;
    uint32_t TransmissionRetryTimeout;
} PRINTER_INFO_5;

typedef struct
{
    char *pPortName;
    char *pMonitorName;
    char *pDescription;
    uint32_t fPortType;
    uint32_t Reserved;
} PORT_INFO_2;

/* Reads the whole store once, so that counting and laying out see the same entries. NULL: no store. */
static char *read_store(size_t *length)
{
    const char *path = getenv("PRINTER_STORE");
    char fallback[4096];
    if (path == NULL || *path == '\0')
    {
        snprintf(fallback, sizeof fallback, "%s/.spooler/printers.txt", getenv("HOME") ? getenv("HOME") : "");
        path = fallback;
    }
    FILE *file = fopen(path, "r");
    char *content = NULL;
    *length = 0;
    if (file != NULL)
    {
        char chunk[4096];
        size_t read;
        char *grown;
        while ((read = fread(chunk, 1, sizeof chunk, file)) > 0 && (grown = realloc(content, *length + read)) != NULL)
        {
            content = grown;
            memcpy(content + *length, chunk, read);
            *length += read;
        }
        fclose(file);
    }
    return content;
}

/* Lays the store's entries of one kind into buf: the structs first (their leading fields are the entry's strings),
 * then the strings. With buf NULL or cbBuf too small, it only counts the size needed. Returns the number of entries. */
static uint32_t lay_out(const char *kind, size_t structSize, int fieldCount, unsigned char *buf, uint32_t cbBuf, uint32_t *needed)
{
    char line[4096];
    uint32_t count = 0;
    size_t size = 0;
    int pass;
    size_t length;
    char *content = read_store(&length);

    for (pass = 0; pass < 2; pass++)
    {
        FILE *store = content != NULL ? fmemopen(content, length, "r") : NULL;
        char *strings = (char *)buf + count * structSize;
        uint32_t index = 0;
        while (store != NULL && fgets(line, sizeof line, store))
        {
            char *fields[MAX_FIELDS + 1];
            char *rest = line;
            int i;
            line[strcspn(line, "\r\n")] = '\0';
            for (i = 0; i <= fieldCount; i++)
                fields[i] = strsep(&rest, "\t");
            if (fields[fieldCount] == NULL || strcmp(fields[0], kind) != 0)
                continue;
            if (pass == 0)
            {
                count++;
                size += structSize;
                for (i = 1; i <= fieldCount; i++)
                    size += strlen(fields[i]) + 1;
                continue;
            }
            for (i = 1; i <= fieldCount; i++)
            {
                ((char **)(buf + index * structSize))[i - 1] = strcpy(strings, fields[i]);
                strings += strlen(fields[i]) + 1;
            }
            index++;
        }
        if (store != NULL)
            fclose(store);
        if (pass == 0)
        {
            *needed = (uint32_t)size;
            if (buf == NULL || cbBuf < size)
            {
                free(content);
                return UINT32_MAX;
            }
            memset(buf, 0, size);
        }
    }
    free(content);
    return count;
}

static int enumerate(const char *kind, uint32_t level, uint32_t knownLevel, size_t structSize, int fieldCount,
                     unsigned char *buf, uint32_t cbBuf, uint32_t *pcbNeeded, uint32_t *pcReturned)
{
    uint32_t count;
    *pcReturned = 0;
    if (level != knownLevel)
    {
        errno = ERROR_INVALID_LEVEL;
        return 0;
    }
    count = lay_out(kind, structSize, fieldCount, buf, cbBuf, pcbNeeded);
    if (count == UINT32_MAX)
    {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    *pcReturned = count;
    return 1;
}

int EnumPrinters(uint32_t flags, const char *name, uint32_t level, unsigned char *pPrinterEnum, uint32_t cbBuf,
                 uint32_t *pcbNeeded, uint32_t *pcReturned)
{
    uint32_t i;
    if (!enumerate("printer", level, 5, sizeof(PRINTER_INFO_5), 2, pPrinterEnum, cbBuf, pcbNeeded, pcReturned))
        return 0;
    for (i = 0; i < *pcReturned; i++)
    {
        PRINTER_INFO_5 *printer = (PRINTER_INFO_5 *)pPrinterEnum + i;
        printer->Attributes = PRINTER_ATTRIBUTE_LOCAL;
        printer->DeviceNotSelectedTimeout = 15000;
        printer->TransmissionRetryTimeout = 45000;
    }
    return 1;
}

int EnumPorts(const char *name, uint32_t level, unsigned char *pPorts, uint32_t cbBuf, uint32_t *pcbNeeded,
              uint32_t *pcReturned)
{
    uint32_t i;
    if (!enumerate("port", level, 2, sizeof(PORT_INFO_2), 3, pPorts, cbBuf, pcbNeeded, pcReturned))
        return 0;
    for (i = 0; i < *pcReturned; i++)
        ((PORT_INFO_2 *)pPorts + i)->fPortType = PORT_TYPE_WRITE;
    return 1;
}
