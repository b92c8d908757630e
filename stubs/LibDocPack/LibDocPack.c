/*
 * Stand-in for LibDocPack.dll, the native Windows-only document-exchange library that the
 * project's P/Invoke wrapper WFA_TestLibDocPack.ClassLibDockPack calls. It has only the DLL_*
 * entry points that the programs call or that packet creation needs. Packets, documents and
 * envelopes are kept in a handle table and saved as an XML file format of this library's own.
 * Nested documents and packets, and document data, are stored base64-encoded. Signing does no
 * cryptography: it records the signer given by the optional <Signer Surname= Name= Patronymic=
 * Org= Department= Post=/> element of the library settings file, or empty names if there is
 * none. FileSend copies the file into the settings file's MF_OutDir folder.
 * Under Mono, string arguments arrive as UTF-16. Returned strings are malloc'ed UTF-8, which
 * Marshal.PtrToStringAuto reads and Marshal.FreeHGlobal frees. bool is a 4-byte BOOL, and dates
 * are OLE-automation doubles. Paths may come with Windows backslashes.
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <stdarg.h>
#include <time.h>
#include <math.h>
#include <iconv.h>
#include <sys/stat.h>
#include <sys/random.h>

typedef int BOOL;
typedef const uint16_t *WSTR;
#define API __attribute__((visibility("default")))

enum { PACK = 1, DOC, CONV };
static const char *kinds[] = { "", "DocPack", "Doc", "DocConvert" };
static const char *propcols[] = { "Name", "Value" };
static const char *signcols[] = { "Surname", "Name", "Patronymic", "Org", "Department", "Post" };

/* Rows of w strings each: properties (name, value), signers (six names), nested files (one text). */
typedef struct { int n, w; char **v; } List;

typedef struct {
    int kind, libver, fmtver, store;
    char id[33], *type, *subtype, *inno, *outno, *fmtdata;
    double created, indate, outdate;
    List props, body, signs, items;
    unsigned char *data;
    size_t len;
} Obj;

#define MAXH 4096
static Obj *tab[MAXH];
static char lasterr[1024];

static int fail(const char *fmt, ...)
{
    va_list a;
    va_start(a, fmt);
    vsnprintf(lasterr, sizeof lasterr, fmt, a);
    va_end(a);
    return 0;
}

/* UTF-16 from Mono to malloc'ed UTF-8; NULL gives "". */
static char *u8(WSTR s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    char *r = malloc(n * 3 + 1), *p = r;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 63); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 63); *p++ = 0x80 | (c & 63); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 63); *p++ = 0x80 | (c >> 6 & 63); *p++ = 0x80 | (c & 63); }
    }
    *p = 0;
    return r;
}

static char *slashes(char *p)
{
    for (char *q = p; *q; q++) if (*q == '\\') *q = '/';
    return p;
}

static char *path(WSTR s) { return slashes(u8(s)); }

static void set(char **f, const char *v) { free(*f); *f = strdup(v ? v : ""); }

static char *readfile(const char *fn, size_t *len)
{
    FILE *f = fopen(fn, "rb");
    if (!f) { fail("Невозможно открыть файл %s", fn); return NULL; }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    rewind(f);
    char *b = malloc(n + 1);
    n = fread(b, 1, n, f);
    b[n] = 0;
    fclose(f);
    if (len) *len = n;
    return b;
}

static BOOL writefile(const char *fn, const void *b, size_t n)
{
    FILE *f = fopen(fn, "wb");
    if (!f) return fail("Невозможно создать файл %s", fn);
    BOOL ok = fwrite(b, 1, n, f) == n;
    if (fclose(f) || !ok) return fail("Ошибка записи в файл %s", fn);
    return 1;
}

static const char b64[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

static char *b64enc(const unsigned char *s, size_t n)
{
    char *r = malloc(4 * ((n + 2) / 3) + 1), *p = r;
    for (size_t i = 0; i < n; i += 3) {
        uint32_t v = s[i] << 16 | (i + 1 < n ? s[i + 1] << 8 : 0) | (i + 2 < n ? s[i + 2] : 0);
        *p++ = b64[v >> 18];
        *p++ = b64[v >> 12 & 63];
        *p++ = i + 1 < n ? b64[v >> 6 & 63] : '=';
        *p++ = i + 2 < n ? b64[v & 63] : '=';
    }
    *p = 0;
    return r;
}

static unsigned char *b64dec(const char *s, size_t n, size_t *len)
{
    unsigned char *r = malloc(n * 3 / 4 + 3);
    size_t o = 0;
    uint32_t v = 0;
    int bits = 0;
    for (size_t i = 0; i < n; i++) {
        const char *q = s[i] ? strchr(b64, s[i]) : NULL;
        if (!q) continue;
        v = v << 6 | (q - b64);
        if ((bits += 6) >= 8) r[o++] = v >> (bits -= 8) & 255;
    }
    r[o] = 0;
    *len = o;
    return r;
}

static void guid(char *g)
{
    unsigned char b[16];
    if (getrandom(b, 16, 0) != 16) for (int i = 0; i < 16; i++) b[i] = rand();
    b[6] = (b[6] & 15) | 0x40;
    b[8] = (b[8] & 0x3F) | 0x80;
    for (int i = 0; i < 16; i++) sprintf(g + 2 * i, "%02X", b[i]);
}

/* OLE-automation dates: days since 1899-12-30; in the files as text, 2014-06-16T10:20:30. */
static double now(void)
{
    time_t t = time(NULL);
    struct tm tm;
    localtime_r(&t, &tm);
    return timegm(&tm) / 86400.0 + 25569;
}

static double dparse(const char *s)
{
    struct tm tm = { 0 };
    if (sscanf(s, "%d-%d-%dT%d:%d:%d", &tm.tm_year, &tm.tm_mon, &tm.tm_mday, &tm.tm_hour, &tm.tm_min, &tm.tm_sec) != 6) return 0;
    tm.tm_year -= 1900;
    tm.tm_mon--;
    return timegm(&tm) / 86400.0 + 25569;
}

static void attr(FILE *f, const char *name, const char *v)
{
    fprintf(f, " %s=\"", name);
    for (; v && *v; v++)
        switch (*v) {
        case '&': fputs("&amp;", f); break;
        case '<': fputs("&lt;", f); break;
        case '>': fputs("&gt;", f); break;
        case '"': fputs("&quot;", f); break;
        default: fputc(*v, f);
        }
    fputc('"', f);
}

static void dattr(FILE *f, const char *name, double d)
{
    time_t t = llround((d - 25569) * 86400);
    struct tm tm;
    char b[32];
    gmtime_r(&t, &tm);
    strftime(b, sizeof b, "%Y-%m-%dT%H:%M:%S", &tm);
    attr(f, name, b);
}

/* A minimal reader for the files this library writes and for the settings file. */
typedef struct { char *name, *an[16], *av[16], *text; int na; size_t tlen; } Elem;

static size_t unesc(char *s, size_t n)
{
    static const char *ent[] = { "&amp;", "&lt;", "&gt;", "&quot;", "&apos;" }, chr[] = "&<>\"'";
    size_t o = 0;
    for (size_t i = 0; i < n;) {
        int k = 0;
        if (s[i] == '&') while (k < 5 && strncmp(s + i, ent[k], strlen(ent[k]))) k++;
        if (s[i] == '&' && k < 5) { s[o++] = chr[k]; i += strlen(ent[k]); }
        else s[o++] = s[i++];
    }
    return o;
}

/* Reads the next start tag at p in place: name, attributes, and the text up to the next tag. */
static char *next_elem(char *p, Elem *e)
{
    while ((p = strchr(p, '<')) && p[1] && strchr("?/!", p[1]))
        if (!(p = strchr(p, '>'))) return NULL;
    if (!p || !p[1]) return NULL;
    e->name = ++p;
    e->na = 0;
    e->tlen = 0;
    p += strcspn(p, " \t\r\n/>");
    char c = *p;
    if (!c) return NULL;
    *p++ = 0;
    while (strchr(" \t\r\n", c)) {
        p += strspn(p, " \t\r\n");
        if (*p == '/' || *p == '>') { c = *p++; break; }
        char *an = p, *av, q;
        if (!(p = strchr(p, '='))) return NULL;
        *p++ = 0;
        q = *p++;
        if (!(q == '"' || q == '\'') || !(p = strchr(av = p, q))) return NULL;
        *p++ = 0;
        av[unesc(av, strlen(av))] = 0;
        if (e->na < 16) { e->an[e->na] = an; e->av[e->na++] = av; }
    }
    if (c == '>') { e->text = p; e->tlen = strcspn(p, "<"); return p + e->tlen; }
    e->text = "";
    return (p = strchr(p, '>')) ? p + 1 : NULL;
}

static const char *getattr(Elem *e, const char *n)
{
    for (int i = 0; i < e->na; i++) if (!strcmp(e->an[i], n)) return e->av[i];
    return "";
}

/* Puts a row at index i: replaces it (replace) or inserts before it; out of range appends. */
static void row_put(List *l, int i, char **v, int replace)
{
    int w = l->w;
    if (i < 0 || i > l->n) i = l->n;
    if (replace && i < l->n) for (int k = 0; k < w; k++) free(l->v[i * w + k]);
    else {
        l->v = realloc(l->v, (l->n + 1) * w * sizeof *l->v);
        memmove(l->v + (i + 1) * w, l->v + i * w, (l->n - i) * w * sizeof *l->v);
        l->n++;
    }
    for (int k = 0; k < w; k++) l->v[i * w + k] = strdup(v[k]);
}

static void row_del(List *l, int i)
{
    for (int k = 0; k < l->w; k++) free(l->v[i * l->w + k]);
    memmove(l->v + i * l->w, l->v + (i + 1) * l->w, (l->n - i - 1) * l->w * sizeof *l->v);
    l->n--;
}

static void row_attrs(List *l, Elem *e, const char **cols)
{
    const char *v[6];
    for (int k = 0; k < l->w; k++) v[k] = getattr(e, cols[k]);
    row_put(l, -1, (char **)v, 0);
}

static BOOL row_get(List *l, int i, char **out[])
{
    if (i < 0 || i >= l->n) return fail("Индекс %d вне диапазона 0..%d", i, l->n - 1);
    for (int k = 0; k < l->w; k++) *out[k] = strdup(l->v[i * l->w + k]);
    return 1;
}

static void rows_write(FILE *f, const char *el, List *l, const char **cols)
{
    for (int i = 0; i < l->n; i++) {
        fprintf(f, "<%s", el);
        for (int k = 0; k < l->w; k++) attr(f, cols[k], l->v[i * l->w + k]);
        fputs("/>\n", f);
    }
}

static void list_free(List *l)
{
    for (int i = 0; i < l->n * l->w; i++) free(l->v[i]);
    free(l->v);
}

static Obj *newobj(int kind)
{
    Obj *o = calloc(1, sizeof *o);
    o->kind = kind;
    guid(o->id);
    o->libver = o->fmtver = 1;
    o->created = now();
    o->props.w = o->body.w = 2;
    o->signs.w = 6;
    o->items.w = 1;
    set(&o->type, ""); set(&o->subtype, ""); set(&o->inno, ""); set(&o->outno, ""); set(&o->fmtdata, "");
    return o;
}

static void ofree(Obj *o)
{
    free(o->type); free(o->subtype); free(o->inno); free(o->outno); free(o->fmtdata); free(o->data);
    list_free(&o->props); list_free(&o->body); list_free(&o->signs); list_free(&o->items);
    free(o);
}

static char *save(Obj *o)
{
    char *buf;
    size_t sz;
    FILE *f = open_memstream(&buf, &sz);
    fprintf(f, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<%s", kinds[o->kind]);
    attr(f, "ID", o->id);
    attr(f, "Type", o->type);
    attr(f, "SubType", o->subtype);
    fprintf(f, " LibVersion=\"%d\" FormatVersion=\"%d\"", o->libver, o->fmtver);
    dattr(f, "Created", o->created);
    if (o->kind == PACK) {
        attr(f, "InNumber", o->inno); dattr(f, "InDate", o->indate);
        attr(f, "OutNumber", o->outno); dattr(f, "OutDate", o->outdate);
    }
    if (o->kind == DOC) { attr(f, "FormatData", o->fmtdata); fprintf(f, " StoreFormat=\"%d\"", o->store); }
    fputs(">\n", f);
    rows_write(f, "Property", &o->props, propcols);
    rows_write(f, "BodyProperty", &o->body, propcols);
    rows_write(f, "Sign", &o->signs, signcols);
    for (int i = 0; i < o->items.n; i++) {
        char *e = b64enc((unsigned char *)o->items.v[i], strlen(o->items.v[i]));
        fprintf(f, "<Item>%s</Item>\n", e);
        free(e);
    }
    if (o->data) {
        char *e = b64enc(o->data, o->len);
        fprintf(f, "<Data>%s</Data>\n", e);
        free(e);
    }
    fprintf(f, "</%s>\n", kinds[o->kind]);
    fclose(f);
    return buf;
}

static Obj *parse(char *s)
{
    Elem e;
    Obj *o = NULL;
    while ((s = next_elem(s, &e))) {
        if (!o) {
            int k = PACK;
            while (k <= CONV && strcmp(e.name, kinds[k])) k++;
            if (k > CONV) break;
            o = newobj(k);
            strncpy(o->id, getattr(&e, "ID"), 32);
            set(&o->type, getattr(&e, "Type"));
            set(&o->subtype, getattr(&e, "SubType"));
            o->libver = atoi(getattr(&e, "LibVersion"));
            o->fmtver = atoi(getattr(&e, "FormatVersion"));
            o->created = dparse(getattr(&e, "Created"));
            set(&o->inno, getattr(&e, "InNumber"));
            o->indate = dparse(getattr(&e, "InDate"));
            set(&o->outno, getattr(&e, "OutNumber"));
            o->outdate = dparse(getattr(&e, "OutDate"));
            set(&o->fmtdata, getattr(&e, "FormatData"));
            o->store = atoi(getattr(&e, "StoreFormat"));
        } else if (!strcmp(e.name, "Property")) row_attrs(&o->props, &e, propcols);
        else if (!strcmp(e.name, "BodyProperty")) row_attrs(&o->body, &e, propcols);
        else if (!strcmp(e.name, "Sign")) row_attrs(&o->signs, &e, signcols);
        else if (!strcmp(e.name, "Item") || !strcmp(e.name, "Data")) {
            size_t n;
            unsigned char *b = b64dec(e.text, e.tlen, &n);
            if (e.name[0] == 'I') { row_put(&o->items, -1, (char **)&b, 0); free(b); }
            else { free(o->data); o->data = b; o->len = n; }
        }
    }
    return o;
}

static int put(Obj *o)
{
    for (int h = 1; h < MAXH; h++) if (!tab[h]) { tab[h] = o; return h; }
    ofree(o);
    fail("Слишком много открытых контейнеров");
    return -1;
}

static Obj *get(int h, int kind)
{
    if (h > 0 && h < MAXH && tab[h] && tab[h]->kind == kind) return tab[h];
    fail("Неверный идентификатор контейнера %s: %d", kinds[kind], h);
    return NULL;
}

#define OBJ(h, k) Obj *o = get(h, k); if (!o) return 0

/* The library settings file (the XML that ElPacket's Cls_Settings creates), in the user's
   application-data folder as Mono has it: $XDG_CONFIG_HOME or ~/.config. */
static const char *settings_path(void)
{
    static char p[4096];
    const char *x = getenv("XDG_CONFIG_HOME"), *h = getenv("HOME");
    if (x && *x) snprintf(p, sizeof p - 32, "%s", x);
    else { snprintf(p, sizeof p - 32, "%s/.config", h ? h : "/tmp"); mkdir(p, 0777); }
    strcat(p, "/LibDocPack");
    mkdir(p, 0777);
    strcat(p, "/LibDocPackSettings.xml");
    return p;
}

/* Its text as UTF-8 (the file is windows-1251 when it says so), or NULL. */
static char *settings(void)
{
    char *s = readfile(settings_path(), NULL), *d = s ? strstr(s, "?>") : NULL;
    if (d && memmem(s, d - s, "1251", 4)) {
        iconv_t cd = iconv_open("UTF-8", "CP1251");
        size_t in = strlen(s), out = in * 3;
        char *r = malloc(out + 1), *ip = s, *op = r;
        iconv(cd, &ip, &in, &op, &out);
        iconv_close(cd);
        *op = 0;
        free(s);
        s = r;
    }
    return s;
}

/* ---------------- Library ---------------- */

/* Handles live until each is freed; there is nothing else to set up or release. */
API BOOL DLL_LibraryInit(void) { return 1; }
API BOOL DLL_LibraryFree(void) { return 1; }
API char *DLL_LibraryGetLastError(void) { return strdup(lasterr); }
API char *DLL_LibraryGetSettingsFileName(void) { return strdup(settings_path()); }

API char *DLL_LibraryGetNewGUID(void)
{
    char g[33];
    guid(g);
    return strdup(g);
}

/* ---------------- Shared by packets, documents and envelopes ---------------- */

static int create(int kind, WSTR type, WSTR subtype)
{
    Obj *o = newobj(kind);
    free(o->type); o->type = u8(type);
    free(o->subtype); o->subtype = u8(subtype);
    return put(o);
}

static int load(int kind, WSTR file)
{
    char *fn = path(file), *s = readfile(fn, NULL), *t;
    Obj *o = s ? parse(s) : NULL;
    if (o && kind == PACK && o->kind == CONV && o->items.n) {   /* an envelope gives its packet */
        t = strdup(o->items.v[0]);
        ofree(o);
        o = parse(t);
        free(t);
    }
    if (o && o->kind != kind) { ofree(o); o = NULL; }
    if (s && !o) fail("Файл %s не является контейнером %s", fn, kinds[kind]);
    free(s);
    free(fn);
    return o ? put(o) : -1;
}

static BOOL savefile(int h, int kind, WSTR file)
{
    OBJ(h, kind);
    char *fn = path(file), *s = save(o);
    BOOL ok = writefile(fn, s, strlen(s));
    free(s);
    free(fn);
    return ok;
}

static char *getid(int h, int kind)
{
    Obj *o = get(h, kind);
    return o ? strdup(o->id) : NULL;
}

static BOOL release(int h, int kind)
{
    OBJ(h, kind);
    ofree(o);
    tab[h] = NULL;
    return 1;
}

/* Index in range sets that property; otherwise the property of that name, else a new one.
   An empty value deletes the property. */
static int propset(List *l, int i, WSTR name, WSTR value)
{
    char *v[2] = { u8(name), u8(value) };
    if (i < 0 || i >= l->n) for (i = 0; i < l->n && strcmp(l->v[2 * i], v[0]); i++);
    if (*v[1]) row_put(l, i, v, 1);
    else if (i < l->n) row_del(l, i);
    free(v[0]);
    free(v[1]);
    return 1;
}

/* A nested file (a document in a packet, a packet in an envelope) is kept as its text. */
static int itemset(List *l, int i, WSTR file)
{
    char *fn = path(file), *s = readfile(fn, NULL);
    free(fn);
    if (!s) return 0;
    row_put(l, i, &s, 0);
    free(s);
    return 1;
}

/* ---------------- Packets (ПЭД) ---------------- */

API int DLL_DocPackCreate(WSTR type, WSTR subtype) { return create(PACK, type, subtype); }
API int DLL_DocPackLoadFromFile(WSTR file) { return load(PACK, file); }
API BOOL DLL_DocPackSaveToFile(int h, WSTR file) { return savefile(h, PACK, file); }
API char *DLL_DocPackGetID(int h) { return getid(h, PACK); }
API BOOL DLL_DocPackFree(int h) { return release(h, PACK); }

API BOOL DLL_DocPackMainPropertiesGet(int h, char **type, char **subtype, int *libver, int *fmtver, double *created,
                                      char **inno, double *indate, char **outno, double *outdate)
{
    OBJ(h, PACK);
    *type = strdup(o->type); *subtype = strdup(o->subtype);
    *libver = o->libver; *fmtver = o->fmtver; *created = o->created;
    *inno = strdup(o->inno); *indate = o->indate; *outno = strdup(o->outno); *outdate = o->outdate;
    return 1;
}

API BOOL DLL_DocPackMainPropertiesSet(int h, WSTR inno, double indate, WSTR outno, double outdate)
{
    OBJ(h, PACK);
    free(o->inno); o->inno = u8(inno); o->indate = indate;
    free(o->outno); o->outno = u8(outno); o->outdate = outdate;
    return 1;
}

API int DLL_DocPackPropertiesCount(int h) { OBJ(h, PACK); return o->props.n; }
API int DLL_DocPackPropertySet(int h, int i, WSTR name, WSTR value) { OBJ(h, PACK); return propset(&o->props, i, name, value); }
API BOOL DLL_DocPackPropertyGet(int h, int i, char **name, char **value) { OBJ(h, PACK); return row_get(&o->props, i, (char **[]){ name, value }); }

/* Records the signer named in the settings file; returns the signature's index. */
API int DLL_DocPackSign(int h, int type)
{
    Obj *o = get(h, PACK);
    if (!o) return -1;
    char *s = settings(), *p = s;
    const char *v[6] = { "", "", "", "", "", "" };
    Elem e;
    while (p && (p = next_elem(p, &e)))
        if (!strcmp(e.name, "Signer")) { for (int k = 0; k < 6; k++) v[k] = getattr(&e, signcols[k]); break; }
    row_put(&o->signs, -1, (char **)v, 0);
    free(s);
    return o->signs.n - 1;
}

API int DLL_DocPackSignsCount(int h) { OBJ(h, PACK); return o->signs.n; }

API BOOL DLL_DocPackSignGetInfo(int h, int i, int readfrom, char **surname, char **name, char **patronymic,
                                char **org, char **department, char **post)
{
    OBJ(h, PACK);
    return row_get(&o->signs, i, (char **[]){ surname, name, patronymic, org, department, post });
}

API int DLL_DocPackDocsCount(int h) { OBJ(h, PACK); return o->items.n; }
API int DLL_DocPackDocSetFromFile(int h, int i, WSTR file) { OBJ(h, PACK); return itemset(&o->items, i, file); }

API BOOL DLL_DocPackDocExtractToFile(int h, int i, WSTR file)
{
    OBJ(h, PACK);
    if (i < 0 || i >= o->items.n) return fail("Индекс документа %d вне диапазона 0..%d", i, o->items.n - 1);
    char *fn = path(file);
    BOOL ok = writefile(fn, o->items.v[i], strlen(o->items.v[i]));
    free(fn);
    return ok;
}

/* ---------------- Documents ---------------- */

API int DLL_DocCreate(WSTR type, WSTR subtype) { return create(DOC, type, subtype); }
API int DLL_DocLoadFromFile(WSTR file) { return load(DOC, file); }
API BOOL DLL_DocSaveToFile(int h, WSTR file) { return savefile(h, DOC, file); }
API char *DLL_DocGetID(int h) { return getid(h, DOC); }
API BOOL DLL_DocFree(int h) { return release(h, DOC); }

API BOOL DLL_DocMainPropertiesGet(int h, char **type, char **subtype, int *libver, int *fmtver, double *created,
                                  char **fmtdata, int *store)
{
    OBJ(h, DOC);
    *type = strdup(o->type); *subtype = strdup(o->subtype);
    *libver = o->libver; *fmtver = o->fmtver; *created = o->created;
    *fmtdata = strdup(o->fmtdata); *store = o->store;
    return 1;
}

API BOOL DLL_DocMainPropertiesSet(int h, WSTR fmtdata) { OBJ(h, DOC); free(o->fmtdata); o->fmtdata = u8(fmtdata); return 1; }

API int DLL_DocPropertySet(int h, int i, WSTR name, WSTR value) { OBJ(h, DOC); return propset(&o->props, i, name, value); }
API BOOL DLL_DocPropertyGet(int h, int i, char **name, char **value) { OBJ(h, DOC); return row_get(&o->props, i, (char **[]){ name, value }); }
API int DLL_DocBodyPropertySet(int h, int i, WSTR name, WSTR value) { OBJ(h, DOC); return propset(&o->body, i, name, value); }
API BOOL DLL_DocBodyPropertyGet(int h, int i, char **name, char **value) { OBJ(h, DOC); return row_get(&o->body, i, (char **[]){ name, value }); }

/* The document's data: the bytes of a file, kept base64-encoded (enStoreFormatB64). */
API BOOL DLL_DocDataSetFromFile(int h, WSTR fmtdata, WSTR file)
{
    OBJ(h, DOC);
    size_t n;
    char *fn = path(file), *s = readfile(fn, &n);
    free(fn);
    if (!s) return 0;
    free(o->data); o->data = (unsigned char *)s; o->len = n;
    free(o->fmtdata); o->fmtdata = u8(fmtdata);
    o->store = 4;
    return 1;
}

API BOOL DLL_DocDataExtractToFile(int h, WSTR file)
{
    OBJ(h, DOC);
    char *fn = path(file);
    BOOL ok = writefile(fn, o->data, o->len);
    free(fn);
    return ok;
}

/* ---------------- Envelopes (DocConvert) ---------------- */

API int DLL_DocConvertCreate(WSTR type, WSTR subtype) { return create(CONV, type, subtype); }
API BOOL DLL_DocConvertSaveToFile(int h, WSTR file) { return savefile(h, CONV, file); }
API char *DLL_DocConvertGetID(int h) { return getid(h, CONV); }
API BOOL DLL_DocConvertFree(int h) { return release(h, CONV); }
API int DLL_DocConvertPropertySet(int h, int i, WSTR name, WSTR value) { OBJ(h, CONV); return propset(&o->props, i, name, value); }
API int DLL_DocConvertDocPackSetFromFile(int h, int i, WSTR file) { OBJ(h, CONV); return itemset(&o->items, i, file); }

/* ---------------- Sending ---------------- */

/* Copies the file into the MF_OutDir folder of the settings file. */
API BOOL DLL_FileSend(WSTR addressee, WSTR file, WSTR params)
{
    char *s = settings(), *p = s, *dir = NULL;
    Elem e;
    while (p && (p = next_elem(p, &e)))
        if (!strcmp(e.name, "MF_OutDir")) {
            size_t n = unesc(e.text, e.tlen);
            while (n && strchr(" \t\r\n", e.text[n - 1])) n--;
            while (n && strchr(" \t\r\n", *e.text)) e.text++, n--;
            dir = strndup(e.text, n);
            break;
        }
    free(s);
    if (!dir || !*dir) { free(dir); return fail("В файле настроек библиотеки %s не задан каталог отправки MF_OutDir", settings_path()); }
    size_t n;
    char *fn = path(file), *base = strrchr(fn, '/'), *b = readfile(fn, &n), *to;
    asprintf(&to, "%s/%s", slashes(dir), base ? base + 1 : fn);
    BOOL ok = b && writefile(to, b, n);
    free(b); free(to); free(fn); free(dir);
    return ok;
}
