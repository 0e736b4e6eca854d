/*
 * Stand-in for the Windows API (user32.dll, kernel32.dll, wininet.dll) on Linux/Mono.
 * Built as libgarsavowin32.so; dllmap.config maps the library names of the code's
 * [DllImport]s to it.  The INI functions (kernel32 "private profile") do the real work
 * on the file with Windows semantics; the window-manager calls return success; the
 * performance counter reads the monotonic clock; InternetGetConnectedState reports
 * whether a network interface besides loopback is up.  Strings come as UTF-8 and the
 * INI files are handled as bytes; paths come with '\' separators.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <netinet/in.h>
#include <sys/socket.h>

typedef int BOOL;

/* ---- user32: window manager calls, all succeed ---- */
intptr_t GetWindowLong(void *h, int i) { return 0x10CF0000; } /* WS_VISIBLE|WS_OVERLAPPEDWINDOW */
intptr_t SetWindowLong(void *h, int i, int v) { return 0x10CF0000; } /* previous value */
int GetClassLong(void *h, int i) { return 3; }                 /* CS_HREDRAW|CS_VREDRAW */
int SetClassLong(void *h, int i, int v) { return 3; }
BOOL ReleaseCapture(void) { return 1; }
/* WM_SYSCOMMAND and WM_SETREDRAW both return 0 when handled. */
intptr_t SendMessage(void *h, unsigned msg, intptr_t w, intptr_t l) { return 0; }
BOOL AnimateWindow(void *h, int time, int flags) { return 1; }
BOOL RegisterHotKey(void *h, int id, int mods, int vk) { return 1; }
BOOL UnregisterHotKey(void *h, int id) { return 1; }
BOOL RedrawWindow(void *h, void *r, void *rgn, unsigned flags) { return 1; }
BOOL SetWindowPos(void *h, void *after, int x, int y, int cx, int cy, unsigned f) { return 1; }
BOOL DrawAnimatedRects(void *h, int ani, const void *from, const void *to) { return 1; }
int ExitWindowsEx(int flags, int reserved) { return 0; } /* never logs off */

/* ---- kernel32: performance counter ---- */
BOOL QueryPerformanceCounter(int64_t *c)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    *c = (int64_t)t.tv_sec * 1000000000 + t.tv_nsec;
    return 1;
}
BOOL QueryPerformanceFrequency(int64_t *f) { *f = 1000000000; return 1; }

/* ---- wininet ---- */
BOOL InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *all, *i;
    int up = 0;
    if (getifaddrs(&all) == 0) {
        for (i = all; i; i = i->ifa_next)
            if (i->ifa_addr && (i->ifa_addr->sa_family == AF_INET || i->ifa_addr->sa_family == AF_INET6)
                && (i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
                up = 1;
        freeifaddrs(all);
    }
    if (flags) *flags = up ? 0x02 : 0; /* INTERNET_CONNECTION_LAN */
    return up;
}

/* ---- kernel32: INI files ---- */
struct line { const char *p; size_t n, start, end; }; /* text without EOL; offsets with EOL */

static char *unix_path(const char *p)
{
    char *s = strdup(p), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static char *load(const char *path, size_t *len) /* NULL if the file cannot be read */
{
    char *u, *d;
    FILE *f;
    long n;
    *len = 0;
    if (!path) return NULL;
    u = unix_path(path); f = fopen(u, "rb"); free(u);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    if (n < 0 || n > 1 << 30) { fclose(f); return NULL; } /* a directory, say */
    d = malloc(n + 1);
    *len = fread(d, 1, n, f);
    d[*len] = 0;
    fclose(f);
    return d;
}

static BOOL save(const char *path, const char *a, size_t an, const char *b, size_t bn, const char *c, size_t cn)
{
    char *u;
    FILE *f;
    if (!path) return 0;
    u = unix_path(path); f = fopen(u, "wb"); free(u);
    if (!f) return 0;
    fwrite(a, 1, an, f); fwrite(b, 1, bn, f); fwrite(c, 1, cn, f);
    return fclose(f) == 0;
}

static void trim(const char **p, size_t *n)
{
    while (*n && isspace((unsigned char)**p)) (*p)++, (*n)--;
    while (*n && isspace((unsigned char)(*p)[*n - 1])) (*n)--;
}

static int next_line(const char *t, size_t len, size_t *pos, struct line *l)
{
    size_t e = *pos;
    if (*pos >= len) return 0;
    if (*pos == 0 && len >= 3 && !memcmp(t, "\xEF\xBB\xBF", 3)) e = 3; /* UTF-8 BOM */
    l->start = *pos; l->p = t + e;
    while (e < len && t[e] != '\n' && t[e] != '\r') e++;
    l->n = t + e - l->p;
    if (e < len && t[e] == '\r') e++;
    if (e < len && t[e] == '\n') e++;
    l->end = *pos = e;
    return 1;
}

/* "[name]" -> name (trimmed); returns 0 if the line is no section header */
static int section_of(const struct line *l, const char **s, size_t *n)
{
    const char *p = l->p, *q;
    size_t m = l->n;
    trim(&p, &m);
    if (!m || *p != '[') return 0;
    q = memchr(p, ']', m);
    *s = p + 1; *n = q ? (size_t)(q - p - 1) : m - 1;
    trim(s, n);
    return 1;
}

/* "key = value" -> key, value (trimmed; value NULL without '='); 0 for blank or comment lines */
static int key_of(const struct line *l, const char **k, size_t *kn, const char **v, size_t *vn)
{
    const char *p = l->p, *eq;
    size_t m = l->n;
    trim(&p, &m);
    if (!m || *p == ';') return 0;
    eq = memchr(p, '=', m);
    *k = p; *kn = eq ? (size_t)(eq - p) : m;
    *v = eq ? eq + 1 : NULL; *vn = eq ? (size_t)(p + m - eq - 1) : 0;
    trim(k, kn);
    if (eq) trim(v, vn);
    return 1;
}

static int same_trimmed(const char *a, size_t an, const char *b)
{
    size_t bn = strlen(b);
    trim(&b, &bn);
    return an == bn && strncasecmp(a, b, an) == 0;
}

/* Where a section and a key sit in the text (first match, as Windows). */
struct where {
    int found_sec, found_key;
    size_t sec_start, sec_end, sec_last;  /* header start, next header start, end of last non-blank line */
    size_t key_start, key_end;
    const char *val; size_t vn; const char *key; size_t kn;
};

static void locate(const char *t, size_t len, const char *sec, const char *key, struct where *w)
{
    struct line l;
    size_t pos = 0, sn, kn, vn;
    const char *s, *k, *v;
    int in = 0;
    memset(w, 0, sizeof *w);
    while (next_line(t, len, &pos, &l)) {
        if (section_of(&l, &s, &sn)) {
            if (in) { w->sec_end = l.start; return; }
            if (!w->found_sec && same_trimmed(s, sn, sec)) {
                in = w->found_sec = 1;
                w->sec_start = l.start; w->sec_last = l.end;
            }
            continue;
        }
        if (!in) continue;
        s = l.p; sn = l.n; trim(&s, &sn);
        if (sn) w->sec_last = l.end;
        if (key && !w->found_key && key_of(&l, &k, &kn, &v, &vn) && same_trimmed(k, kn, key)) {
            w->found_key = 1; w->key_start = l.start; w->key_end = l.end;
            w->key = k; w->kn = kn; w->val = v; w->vn = vn;
        }
    }
    if (in) w->sec_end = len;
}

/* Copy one string, truncating as Windows: returns the count without the NUL. */
static unsigned put_str(char *buf, unsigned size, const char *s, size_t n)
{
    if (!buf || !size) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(buf, s, n); buf[n] = 0;
    return n;
}

/* Copy a NUL-separated list (each item with its NUL) plus the final NUL;
   on overflow the last item is cut and the result is size - 2, as Windows. */
static unsigned put_list(char *buf, unsigned size, const char *s, size_t n)
{
    if (!buf || !size) return 0;
    if (n + 1 <= size) { memcpy(buf, s, n); buf[n] = 0; return n; }
    if (size < 2) { buf[0] = 0; return 0; }
    memcpy(buf, s, size - 2); buf[size - 2] = buf[size - 1] = 0;
    return size - 2;
}

static void add(char **b, size_t *bn, const char *s, size_t n, int nul)
{
    *b = realloc(*b, *bn + n + 2);
    memcpy(*b + *bn, s, n); *bn += n;
    if (nul) (*b)[(*bn)++] = 0;
}

/* kind 0: section names; 1: key names of sec; 2: "key=value" lines of sec */
static char *list(const char *t, size_t len, const char *sec, int kind, size_t *outn)
{
    struct line l;
    size_t pos = 0, sn, kn, vn, o = 0;
    const char *s, *k, *v;
    char *out = malloc(2);
    int in = 0, done = 0;
    while (t && next_line(t, len, &pos, &l)) {
        if (section_of(&l, &s, &sn)) {
            if (kind == 0) add(&out, &o, s, sn, 1);
            if (in) done = 1;
            in = !done && kind && same_trimmed(s, sn, sec);
            continue;
        }
        if (!in || !key_of(&l, &k, &kn, &v, &vn)) continue;
        if (kind == 1 || !v) add(&out, &o, k, kn, 1);
        else { add(&out, &o, k, kn, 0); add(&out, &o, "=", 1, 0); add(&out, &o, v, vn, 1); }
    }
    *outn = o;
    return out;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *buf, unsigned size, const char *file)
{
    size_t len, n;
    char *t = load(file, &len), *l;
    struct where w;
    unsigned r;
    if (!sec || !key) {
        l = list(t, len, sec, sec ? 1 : 0, &n);
        r = put_list(buf, size, l, n);
        free(l); free(t);
        return r;
    }
    if (t) locate(t, len, sec, key, &w);
    if (t && w.found_key && w.val) { /* "key=" gives "", a line "key" the default */
        const char *v = w.val;
        n = w.vn;
        if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) v++, n -= 2; /* quotes dropped */
        r = put_str(buf, size, v, n);
    } else {
        if (!def) def = "";
        n = strlen(def);
        while (n && def[n - 1] == ' ') n--;
        r = put_str(buf, size, def, n);
    }
    free(t);
    return r;
}

int GetPrivateProfileInt(const char *sec, const char *key, int def, const char *file)
{
    char b[64];
    if (!GetPrivateProfileString(sec, key, "", b, sizeof b, file)) return def;
    return (int)strtol(b, NULL, b[0] == '0' && (b[1] == 'x' || b[1] == 'X') ? 16 : 10);
}

int GetPrivateProfileSection(const char *sec, char *buf, unsigned size, const char *file)
{
    size_t len, n;
    char *t = load(file, &len), *l = list(t, len, sec ? sec : "", 2, &n);
    unsigned r = put_list(buf, size, l, n);
    free(l); free(t);
    return r;
}

int GetPrivateProfileSectionNames(char *buf, unsigned size, const char *file)
{
    size_t len, n;
    char *t = load(file, &len), *l = list(t, len, NULL, 0, &n);
    unsigned r = put_list(buf, size, l, n);
    free(l); free(t);
    return r;
}

/* Replace [from, to) of the file text by mid (the section header and/or lines). */
static BOOL splice(const char *file, const char *t, size_t len, size_t from, size_t to, const char *mid, size_t mn)
{
    return save(file, t, from, mid, mn, t + to, len - to);
}

static const char *eol_of(const char *t) /* the file's line end; CRLF for a new file */
{
    const char *nl = strchr(t, '\n');
    return (nl && nl > t && nl[-1] == '\r') || !nl ? "\r\n" : "\n";
}

/* Write lines (each ending in eol) at the end of the section, or instead of its contents
   (replace), creating the section at the end of the file if absent. */
static BOOL put_lines(const char *sec, const char *lines, size_t ln, int replace, const struct where *w,
                      const char *file, const char *t, size_t len)
{
    const char *eol = eol_of(t);
    char *m = NULL;
    size_t mn = 0, at = !w->found_sec ? len : replace ? w->sec_start : w->sec_last;
    size_t to = w->found_sec && replace ? w->sec_last : at;
    BOOL r;
    if (at && t[at - 1] != '\n' && t[at - 1] != '\r') add(&m, &mn, eol, strlen(eol), 0);
    if (!w->found_sec || replace) {
        add(&m, &mn, "[", 1, 0); add(&m, &mn, sec, strlen(sec), 0);
        add(&m, &mn, "]", 1, 0); add(&m, &mn, eol, strlen(eol), 0);
    }
    add(&m, &mn, lines, ln, 0);
    r = splice(file, t, len, at, to, m, mn);
    free(m);
    return r;
}

/* The file's text, or "" if it does not exist yet (writing creates it). */
static char *load_for_write(const char *file, size_t *len)
{
    char *t = load(file, len);
    return t ? t : calloc(1, 1);
}

/* long: 002 declares it returning a C# long, the others bool */
long WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
    size_t len;
    char *t, *m = NULL;
    const char *eol;
    struct where w;
    long r = 1;
    if (!sec) return !key && !val; /* all NULL: flush the cache */
    t = load_for_write(file, &len);
    locate(t, len, sec, key, &w);
    eol = eol_of(t);
    if (!key) { /* delete the section */
        if (w.found_sec) r = splice(file, t, len, w.sec_start, w.sec_end, "", 0);
    } else if (!val) { /* delete the key */
        if (w.found_key) r = splice(file, t, len, w.key_start, w.key_end, "", 0);
    } else {
        size_t mn = 0;
        while (isspace((unsigned char)*val)) val++;
        if (w.found_key) add(&m, &mn, w.key, w.kn, 0); /* keeps the key's spelling */
        else add(&m, &mn, key, strlen(key), 0);
        add(&m, &mn, "=", 1, 0); add(&m, &mn, val, strlen(val), 0); add(&m, &mn, eol, strlen(eol), 0);
        if (w.found_key) r = splice(file, t, len, w.key_start, w.key_end, m, mn);
        else r = put_lines(sec, m, mn, 0, &w, file, t, len);
    }
    free(m); free(t);
    return r;
}

/* lines: "key=value\0key=value\0\0"; replaces the section's contents */
BOOL WritePrivateProfileSection(const char *sec, const char *lines, const char *file)
{
    size_t len, mn = 0;
    char *t, *m = NULL;
    const char *eol, *p;
    struct where w;
    BOOL r;
    if (!sec) return 0;
    if (!lines) return (BOOL)WritePrivateProfileString(sec, NULL, NULL, file);
    t = load_for_write(file, &len);
    locate(t, len, sec, NULL, &w);
    eol = eol_of(t);
    for (p = lines; *p; p += strlen(p) + 1) { add(&m, &mn, p, strlen(p), 0); add(&m, &mn, eol, strlen(eol), 0); }
    r = put_lines(sec, m ? m : "", mn, 1, &w, file, t, len);
    free(m); free(t);
    return r;
}

BOOL GetPrivateProfileStruct(const char *s, const char *k, void *p, unsigned n, const char *f) { return 0; }
BOOL WritePrivateProfileStruct(const char *s, const char *k, void *p, unsigned n, const char *f) { return 0; }
