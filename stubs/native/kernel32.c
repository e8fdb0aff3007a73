/* Stand-in for the profile (INI) calls of Windows' kernel32 that the client makes, on real INI
 * files as Windows reads and writes them: sections and keys match in any case, values are
 * trimmed, '\' in a path is taken as a folder separator. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static void unix_path(const char *path, char *out, size_t size)
{
	size_t i;
	for (i = 0; path[i] && i + 1 < size; i++)
		out[i] = path[i] == '\\' ? '/' : path[i];
	out[i] = 0;
}

static char *trim(char *s)
{
	char *end = s + strlen(s);
	while (isspace((unsigned char)*s))
		s++;
	while (end > s && isspace((unsigned char)end[-1]))
		*--end = 0;
	return s;
}

/* Reads the whole file; NULL when it can't be read. */
static char *read_all(const char *path)
{
	char name[4096];
	FILE *f;
	long n;
	char *text;
	unix_path(path, name, sizeof name);
	if (!(f = fopen(name, "rb")))
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	rewind(f);
	text = calloc(n + 1, 1);
	if (fread(text, 1, n, f) != (size_t)n) {
		free(text);
		text = NULL;
	}
	fclose(f);
	return text;
}

/* Finds key in section: its line's start and end, the start of its value, and where the section
 * ends (where a new key goes). Returns 1 when the key is there. */
static int find(char *text, const char *section, const char *key, char **line, char **line_end, char **value, char **section_end)
{
	int in_section = 0;
	char *p = text;
	*section_end = NULL;
	while (*p) {
		char *end = strchr(p, '\n');
		char buf[1024];
		size_t n = end ? (size_t)(end - p) : strlen(p);
		char *s;
		if (n >= sizeof buf)
			n = sizeof buf - 1;
		memcpy(buf, p, n);
		buf[n] = 0;
		s = trim(buf);
		if (*s == '[') {
			char *close = strchr(s, ']');
			if (close)
				*close = 0;
			in_section = strcasecmp(trim(s + 1), section) == 0;
		} else if (in_section && *s && *s != ';') {
			char *eq = strchr(s, '=');
			if (eq) {
				*eq = 0;
				if (strcasecmp(trim(s), key) == 0) {
					*line = p;
					*line_end = end ? end + 1 : p + strlen(p);
					*value = strchr(p, '=') + 1;
					return 1;
				}
			}
		}
		p = end ? end + 1 : p + strlen(p);
		if (in_section)
			*section_end = p;
	}
	return 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
	char *text = read_all(path);
	char *line, *line_end, *value, *section_end;
	char buf[4096];
	const char *result = def ? def : "";
	if (text && find(text, section, key, &line, &line_end, &value, &section_end)) {
		size_t n = line_end - value;
		if (n >= sizeof buf)
			n = sizeof buf - 1;
		memcpy(buf, value, n);
		buf[n] = 0;
		result = trim(buf);
		if (strlen(result) >= 2 && (result[0] == '"' || result[0] == '\'') && result[strlen(result) - 1] == result[0]) {
			buf[strlen(buf) - 1] = 0;
			result++;
		}
	}
	if (size > 0) {
		strncpy(ret, result, size - 1);
		ret[size - 1] = 0;
	}
	free(text);
	return size > 0 ? (int)strlen(ret) : 0;
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *path)
{
	char buf[64];
	GetPrivateProfileString(section, key, "", buf, sizeof buf, path);
	return *buf ? atoi(buf) : def;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
	char name[4096];
	char *text = read_all(path);
	char *line, *line_end, *old, *section_end;
	FILE *f;
	if (!text)
		text = calloc(1, 1);
	unix_path(path, name, sizeof name);
	if (!(f = fopen(name, "wb"))) {
		free(text);
		return 0;
	}
	if (find(text, section, key, &line, &line_end, &old, &section_end)) {
		fwrite(text, 1, line - text, f);
		fprintf(f, "%s=%s\r\n", key, value);
		fputs(line_end, f);
	} else if (section_end) {
		fwrite(text, 1, section_end - text, f);
		if (section_end > text && section_end[-1] != '\n')
			fputs("\r\n", f);
		fprintf(f, "%s=%s\r\n", key, value);
		fputs(section_end, f);
	} else {
		fputs(text, f);
		if (*text && text[strlen(text) - 1] != '\n')
			fputs("\r\n", f);
		fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value);
	}
	fclose(f);
	free(text);
	return 1;
}
