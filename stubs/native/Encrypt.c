/* Stand-in for the client's Encrypt library. PMLinkSP_Decrypt gives back the password saved for a
 * key path from a plain store, Encrypt.txt beside this library: one "key path=password" line each.
 * An unknown key gives "". The caller's buffer holds 256 characters. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>

int PMLinkSP_Decrypt(const char *key, char *ret)
{
	Dl_info info;
	char path[4096], line[1024];
	FILE *f;
	*ret = 0;
	dladdr((void *)PMLinkSP_Decrypt, &info);
	snprintf(path, sizeof path, "%s", info.dli_fname);
	strcpy(strrchr(path, '/') ? strrchr(path, '/') + 1 : path, "Encrypt.txt");
	if (!(f = fopen(path, "r")))
		return 0;
	while (fgets(line, sizeof line, f)) {
		char *eq = strchr(line, '=');
		line[strcspn(line, "\r\n")] = 0;
		if (eq && (size_t)(eq - line) == strlen(key) && strncmp(line, key, eq - line) == 0) {
			snprintf(ret, 256, "%s", eq + 1);
			break;
		}
	}
	fclose(f);
	return (int)strlen(ret);
}
