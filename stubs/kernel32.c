/* Stand-in for Windows' kernel32.dll on Linux: only GetShortPathName, the one call MyMainForm makes. */
#include <ctype.h>
#include <string.h>

/* Linux keeps no 8.3 names, so one is made from the name given; the file is not looked up.
   Returns the length written, or 0 when the buffer is too small. */
int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
	char name[13];
	const char *dot = strrchr(path, '.');
	size_t baseLength = dot ? (size_t)(dot - path) : strlen(path);
	size_t extLength = dot ? strlen(dot + 1) : 0;
	size_t i, n = 0;

	if (baseLength >= 1 && baseLength <= 8 && extLength <= 3 && !strchr(path, ' ') && memchr(path, '.', baseLength) == NULL)
	{
		if (strlen(path) >= (size_t)shortPathLength)
			return 0;
		strcpy(shortPath, path);
		return (int)strlen(path);
	}
	for (i = 0; i < baseLength && n < 6; i++)
		if (path[i] != ' ' && path[i] != '.')
			name[n++] = (char)toupper((unsigned char)path[i]);
	name[n++] = '~';
	name[n++] = '1';
	if (extLength > 0)
	{
		name[n++] = '.';
		for (i = 1; i <= 3 && dot[i] != '\0'; i++)
			name[n++] = (char)toupper((unsigned char)dot[i]);
	}
	name[n] = '\0';
	if (n >= (size_t)shortPathLength)
		return 0;
	strcpy(shortPath, name);
	return (int)n;
}
