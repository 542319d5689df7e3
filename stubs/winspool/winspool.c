/* Stand-in for the Windows print spooler (winspool.drv) under Mono: the calls PrinterList makes,
 * answered from the CUPS queues through libcups. A printer's port is its CUPS device-uri; the
 * port monitor's HostAddress is the host of that URI. Strings in structs are UTF-8; the default
 * printer and HostAddress are UTF-16. errno 122 means the buffer is too small. */
#include <cups/cups.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_INSUFFICIENT_BUFFER 122

typedef struct {
    char *pServerName, *pPrinterName, *pShareName, *pPortName, *pDriverName, *pComment, *pLocation;
    void *pDevMode;
    char *pSepFile, *pPrintProcessor, *pDatatype, *pParameters;
    void *pSecurityDescriptor;
    uint32_t Attributes, Priority, DefaultPriority, StartTime, UntilTime, Status, cJobs, AveragePPM;
} PRINTER_INFO_2;

typedef struct {
    char *name; /* the queue, or NULL for a port monitor handle */
    char *port;
} handle_t;

static int fail(int err) { errno = err; return 0; }

int OpenPrinter(const char *name, handle_t **handle, void *defaults)
{
    const char *xcv = strstr(name ? name : "", ",XcvPort ");
    handle_t *h = calloc(1, sizeof *h);
    if (xcv) {
        h->port = strdup(xcv + strlen(",XcvPort "));
    } else {
        cups_dest_t *dest = cupsGetNamedDest(CUPS_HTTP_DEFAULT, name, NULL);
        const char *uri = dest ? cupsGetOption("device-uri", dest->num_options, dest->options) : NULL;
        if (!dest) { free(h); return fail(1801); } /* invalid printer name */
        h->name = strdup(name);
        h->port = strdup(uri ? uri : "");
        cupsFreeDests(1, dest);
    }
    *handle = h;
    return 1;
}

int ClosePrinter(handle_t *h)
{
    free(h->name);
    free(h->port);
    free(h);
    return 1;
}

int GetPrinter(handle_t *h, int level, unsigned char *buf, int size, int *needed)
{
    size_t name = strlen(h->name) + 1, port = strlen(h->port) + 1;
    PRINTER_INFO_2 *info = (PRINTER_INFO_2 *)buf;
    if (level != 2 || !h->name) return fail(124); /* invalid level */
    *needed = (int)(sizeof *info + name + port);
    if (size < *needed) return fail(ERROR_INSUFFICIENT_BUFFER);
    memset(info, 0, sizeof *info);
    info->pPrinterName = memcpy(buf + sizeof *info, h->name, name);
    info->pPortName = memcpy(buf + sizeof *info + name, h->port, port);
    return 1;
}

/* Writes text as UTF-16 with its NUL; each byte of a UTF-8 sequence that is not ASCII becomes '?'. */
static void utf16(const char *text, uint16_t *out)
{
    do *out++ = (unsigned char)*text < 0x80 ? (unsigned char)*text : '?'; while (*text++);
}

int GetDefaultPrinter(uint16_t *buf, int *chars)
{
    const char *name = cupsGetDefault();
    int need;
    if (!name) return fail(2); /* no default printer */
    need = (int)strlen(name) + 1;
    if (*chars < need) { *chars = need; return fail(ERROR_INSUFFICIENT_BUFFER); }
    utf16(name, buf);
    *chars = need;
    return 1;
}

int XcvData(handle_t *h, const uint16_t *dataName, void *in, uint32_t inSize,
            unsigned char *out, uint32_t outSize, uint32_t *needed, uint32_t *status)
{
    static const char want[] = "HostAddress";
    char host[256] = "";
    const char *start = strstr(h->port, "://");
    size_t i, len;
    for (i = 0; i < sizeof want; i++)
        if (dataName[i] != (uint16_t)want[i]) { *status = 50; return 1; } /* not supported */
    start = start ? start + 3 : h->port;
    len = strcspn(start, ":/");
    if (len >= sizeof host) len = sizeof host - 1;
    memcpy(host, start, len);
    *needed = (uint32_t)((len + 1) * 2);
    if (outSize < *needed) { *status = ERROR_INSUFFICIENT_BUFFER; return 1; }
    utf16(host, (uint16_t *)out);
    *status = 0;
    return 1;
}
