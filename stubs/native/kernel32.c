/* Stand-in for the Windows loader functions of kernel32.dll that the service calls, for running
   under Mono off Windows: a library named without a folder is loaded from the program's folder,
   the folder of this library. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define ERROR_MOD_NOT_FOUND 126
#define ERROR_PROC_NOT_FOUND 127

static int last_error;

void *LoadLibrary(const char *name)
{
    char path[4096];
    Dl_info info;
    void *module;

    if (strchr(name, '/') == NULL && dladdr((void *)LoadLibrary, &info) && info.dli_fname != NULL) {
        char folder[4096];
        snprintf(folder, sizeof folder, "%s", info.dli_fname);
        snprintf(path, sizeof path, "%s/%s", dirname(folder), name);
    } else {
        snprintf(path, sizeof path, "%s", name);
    }
    module = dlopen(path, RTLD_NOW);
    if (module == NULL)
        last_error = ERROR_MOD_NOT_FOUND;
    return module;
}

void *GetProcAddress(void *module, const char *name)
{
    void *function = dlsym(module, name);
    if (function == NULL)
        last_error = ERROR_PROC_NOT_FOUND;
    return function;
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

int GetLastError(void)
{
    return last_error;
}

/* Only FORMAT_MESSAGE_ALLOCATE_BUFFER with a message of the system: the buffer is allocated here
   and released by the caller. */
int FormatMessage(int flags, int source, int id, int language, char **buffer, int size, int arguments)
{
    const char *text;

    switch (id) {
    case ERROR_MOD_NOT_FOUND: text = "The specified module could not be found."; break;
    case ERROR_PROC_NOT_FOUND: text = "The specified procedure could not be found."; break;
    default: return 0;
    }
    *buffer = strdup(text);
    return (int)strlen(text);
}
