/* Stand-in for the four kernel32.dll functions that BLL.DllInvoke calls, built by scripts/hosts.sh
 * as libkernel32.so, the name Mono probes for "kernel32.dll": LoadLibrary, GetProcAddress and
 * FreeLibrary over dlopen, dlsym and dlclose; GetLastError gives 126 (module not found) after a
 * failed LoadLibrary or a GetProcAddress on a handle LoadLibrary did not give, 127 (procedure not
 * found) after a failed GetProcAddress, else 0.
 * Like Windows' LoadLibrary, which looks in the program's folder first, a name with no folder in it
 * that dlopen can't load is also tried as lib<name without .dll>.so in this library's own folder
 * (it is copied beside BLL.dll), so "Matchdll.dll" loads libMatchdll.so there.
 * GetProcAddress and FreeLibrary, like Windows', refuse a handle that LoadLibrary did not give
 * (DllInvoke's finalizer frees a zero handle when loading failed), so it keeps a list of them,
 * locked because DllInvoke frees from its finalizer thread. */
#define _GNU_SOURCE /* dladdr */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static intptr_t last_error;
static void **handles;
static size_t count, room;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Whether lib is in the list; when remove is set, it is taken out of it. */
static int known(void *lib, int remove)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (size_t i = 0; i < count && !found; i++) {
        if (handles[i] == lib) {
            if (remove) handles[i] = handles[--count];
            found = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return found;
}

static void *open_beside(const char *name)
{
    Dl_info info;
    size_t length = strlen(name);
    if (strchr(name, '/') || !dladdr((void *)open_beside, &info)) return 0;
    if (length > 4 && strcasecmp(name + length - 4, ".dll") == 0) length -= 4;
    const char *slash = strrchr(info.dli_fname, '/');
    int folder = slash ? (int)(slash - info.dli_fname) : 1;
    char path[4096];
    snprintf(path, sizeof path, "%.*s/lib%.*s.so", folder, slash ? info.dli_fname : ".", (int)length, name);
    return dlopen(path, RTLD_NOW);
}

void *LoadLibrary(const char *path)
{
    void *lib = dlopen(path, RTLD_NOW);
    if (!lib && path) lib = open_beside(path);
    last_error = lib ? 0 : 126;
    if (lib) {
        pthread_mutex_lock(&lock);
        if (count == room) {
            room = room ? room * 2 : 16;
            handles = realloc(handles, room * sizeof *handles);
        }
        handles[count++] = lib;
        pthread_mutex_unlock(&lock);
    }
    return lib;
}

void *GetProcAddress(void *lib, const char *name)
{
    if (!known(lib, 0)) {
        last_error = 126;
        return 0;
    }
    void *proc = dlsym(lib, name);
    last_error = proc ? 0 : 127;
    return proc;
}

int FreeLibrary(void *lib)
{
    return known(lib, 1) && dlclose(lib) == 0;
}

intptr_t GetLastError(void)
{
    return last_error;
}
