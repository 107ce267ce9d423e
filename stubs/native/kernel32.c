/* Stand-in for the private-profile (INI file) functions of kernel32.dll, which Ini.cs imports.
 * UTF-8 text, as Mono hands the strings over; backslashes in the path are taken as '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *unixPath(const char *path)
{
    char *p, *name = strdup(path);
    for (p = name; *p; p++)
        if (*p == '\\') *p = '/';
    return name;
}

static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = 0;
    return s;
}

/* Is the line "[section]"? */
static int isSection(const char *line, const char *section)
{
    char copy[1024], *s;
    size_t n;
    strncpy(copy, line, sizeof copy - 1);
    copy[sizeof copy - 1] = 0;
    s = trim(copy);
    n = strlen(s);
    if (n < 2 || s[0] != '[' || s[n - 1] != ']') return -1;
    s[n - 1] = 0;
    return strcmp(trim(s + 1), section) == 0;
}

/* The value of "key=value" when the line holds that key, else NULL. */
static char *keyValue(char *line, const char *key)
{
    char *eq = strchr(line, '='), saved;
    int same;
    if (!eq) return NULL;
    saved = *eq;
    *eq = 0;
    same = strcmp(trim(line), key) == 0;
    *eq = saved;
    return same ? trim(eq + 1) : NULL;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *retVal, int size, const char *filePath)
{
    char line[1024], *name = unixPath(filePath), *value = NULL;
    FILE *f = fopen(name, "r");
    int inSection = 0, n;
    free(name);
    if (f) {
        while (!value && fgets(line, sizeof line, f)) {
            int s = isSection(line, section);
            if (s >= 0) inSection = s;
            else if (inSection) value = keyValue(line, key);
        }
        fclose(f);
    }
    if (!value) value = (char *)(def ? def : "");
    n = (int)strlen(value);
    if (size <= 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(retVal, value, n);
    retVal[n] = 0;
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *filePath)
{
    char line[1024], *name = unixPath(filePath), *out = NULL;
    size_t outLen = 0;
    FILE *mem = open_memstream(&out, &outLen), *f = fopen(name, "r");
    int inSection = 0, sectionSeen = 0, done = 0;
    if (f) {
        while (fgets(line, sizeof line, f)) {
            int s = isSection(line, section);
            char copy[1024];
            if (s >= 0) {
                if (inSection && !done) { fprintf(mem, "%s=%s\n", key, val); done = 1; }
                inSection = s;
                sectionSeen |= s;
            } else if (inSection && !done) {
                strcpy(copy, line);
                if (keyValue(copy, key)) { fprintf(mem, "%s=%s\n", key, val); done = 1; continue; }
            }
            fputs(line, mem);
        }
        fclose(f);
    }
    if (!done) {
        fflush(mem);
        if (outLen && out[outLen - 1] != '\n') fputc('\n', mem);
        if (!sectionSeen) fprintf(mem, "[%s]\n", section);
        fprintf(mem, "%s=%s\n", key, val);
    }
    fclose(mem);
    f = fopen(name, "w");
    free(name);
    if (f) {
        fwrite(out, 1, outLen, f);
        fclose(f);
    }
    free(out);
    return f != NULL;
}
