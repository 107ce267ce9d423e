/* Stand-in for readdata5.dll, the host's native reader of sounding files, which cannot be had here.
 * Each entry point reads a sounding text file into one malloc'ed float buffer:
 *   [0] the number of floats in the buffer (slot 0 included), [1..4] yy mm dd hh, [5] station count,
 *   then per station: id lon lat altitude n, and n x (P H T Td wind-direction wind-speed) as in the file.
 * readMicapsData5 adds 19 slots (9999) after each station and an id of -9999 after the last station;
 * readTexingData reads the layout without the "diamond 5" line, whose stations carry 19 derived values.
 * NULL when the file cannot be read. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { float *v; int n, cap; } buf_t;

static void put(buf_t *b, float x)
{
    if (b->n == b->cap) {
        b->cap = b->cap ? 2 * b->cap : 1024;
        b->v = realloc(b->v, b->cap * sizeof(float));
    }
    b->v[b->n++] = x;
}

/* Reads the whole file; backslashes in the name are taken as '/'. */
static char *slurp(const char *filename)
{
    char *name = strdup(filename), *p, *text;
    FILE *f;
    long size;
    for (p = name; *p; p++)
        if (*p == '\\') *p = '/';
    f = fopen(name, "rb");
    free(name);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(size + 1);
    size = (long)fread(text, 1, size, f);
    text[size] = 0;
    fclose(f);
    return text;
}

/* Parses the numbers from the file (after its first line when skipHeader), extra = values after each
 * station's levels: 0 none, 19 read from the file, -19 filled with 9999. */
static float *readSounding(const char *filename, int skipHeader, int extra, int terminator)
{
    char *text = slurp(filename), *p, *end;
    buf_t b = { 0 };
    int i, k, count, stations;
    if (!text) return NULL;
    p = text;
    if (skipHeader) {
        p = strchr(text, '\n');
        p = p ? p + 1 : text + strlen(text);
    }
    put(&b, 0);
#define NEXT(x) do { x = strtof(p, &end); if (end == p) goto done; p = end; } while (0)
    for (i = 0; i < 5; i++) { float x; NEXT(x); put(&b, x); }
    stations = (int)b.v[5];
    for (k = 0; k < stations; k++) {
        float x;
        for (i = 0; i < 4; i++) { NEXT(x); put(&b, x); }
        NEXT(x);
        count = (int)x;
        put(&b, (float)(count / 6));
        for (i = 0; i < count / 6 * 6; i++) { NEXT(x); put(&b, x); }
        for (i = 0; i < (extra < 0 ? -extra : extra); i++) {
            if (extra > 0) NEXT(x); else x = 9999;
            put(&b, x);
        }
    }
#undef NEXT
done:
    while (b.n < 6) put(&b, 0);
    if (terminator) put(&b, -9999);
    free(text);
    b.v[0] = (float)b.n;
    return b.v;
}

float *readMicaps5Only(const char *filename) { return readSounding(filename, 1, 0, 0); }

float *readMicapsData5(const char *filename) { return readSounding(filename, 1, -19, 1); }

float *readTexingData(const char *filename) { return readSounding(filename, 0, 19, 0); }
