/* Stand-in for the two profile (INI file) calls of Windows' kernel32 that IniFIleParser makes.
 * Built as libkernel32.so beside the add-in, where Mono's DllImport("kernel32") finds it.
 * Section and key names match without regard to case, as on Windows. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The file's lines, each without its line end; NULL when the file cannot be read. */
static char **read_lines(const char *path, int *count)
{
    FILE *file = fopen(path, "r");
    char buffer[4096], **lines = NULL;
    *count = 0;
    if (!file)
        return NULL;
    while (fgets(buffer, sizeof buffer, file)) {
        buffer[strcspn(buffer, "\r\n")] = '\0';
        lines = realloc(lines, (*count + 1) * sizeof *lines);
        lines[(*count)++] = strdup(buffer);
    }
    fclose(file);
    return lines;
}

static char *trim(char *text)
{
    char *end = text + strlen(text);
    while (isspace((unsigned char)*text))
        text++;
    while (end > text && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return text;
}

/* Whether the line is "[section]" (any section when section is NULL). */
static int is_section(const char *line, const char *section)
{
    char copy[4096], *name, *close;
    snprintf(copy, sizeof copy, "%s", line);
    name = trim(copy);
    if (*name != '[' || !(close = strchr(name, ']')))
        return 0;
    *close = '\0';
    return !section || strcasecmp(trim(name + 1), section) == 0;
}

/* The value when the line is "key=value", else NULL; value points into the line. */
static char *key_value(char *line, const char *key)
{
    char *equals = strchr(line, '='), name[4096];
    if (!equals)
        return NULL;
    snprintf(name, sizeof name, "%.*s", (int)(equals - line), line);
    return strcasecmp(trim(name), key) == 0 ? equals + 1 : NULL;
}

/* Index of the section's line and of the key's line within it; -1 where missing. */
static void find(char **lines, int count, const char *section, const char *key, int *at_section, int *at_key)
{
    int i;
    *at_section = *at_key = -1;
    for (i = 0; i < count; i++) {
        if (is_section(lines[i], NULL)) {
            if (*at_section >= 0)
                return;
            if (is_section(lines[i], section))
                *at_section = i;
        } else if (*at_section >= 0 && key_value(lines[i], key)) {
            *at_key = i;
            return;
        }
    }
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    int count, at_section, at_key, i;
    char **lines = read_lines(path, &count);
    FILE *file;
    find(lines, count, section, key, &at_section, &at_key);
    if (!(file = fopen(path, "w")))
        return 0;
    for (i = 0; i < count; i++) {
        if (i == at_key)
            fprintf(file, "%s=%s\n", key, value);
        else
            fprintf(file, "%s\n", lines[i]);
        /* A new key goes after the section's last line. */
        if (at_section >= 0 && at_key < 0 && (i + 1 == count || is_section(lines[i + 1], NULL)) && i >= at_section) {
            fprintf(file, "%s=%s\n", key, value);
            at_key = i;
        }
        free(lines[i]);
    }
    if (at_section < 0)
        fprintf(file, "[%s]\n%s=%s\n", section, key, value);
    free(lines);
    return fclose(file) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *fallback, char *result, int size, const char *path)
{
    int count, at_section, at_key, i;
    char **lines = read_lines(path, &count);
    const char *value = fallback ? fallback : "";
    find(lines, count, section, key, &at_section, &at_key);
    if (at_key >= 0)
        value = trim(key_value(lines[at_key], key));
    snprintf(result, size, "%s", value);
    for (i = 0; i < count; i++)
        free(lines[i]);
    free(lines);
    return (int)strlen(result);
}
