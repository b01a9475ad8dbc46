/* Stand-in for the four kernel32.dll functions that BLL.DllInvoke calls, built by scripts/hosts.sh
 * as libkernel32.so, the name Mono probes for "kernel32.dll": LoadLibrary, GetProcAddress and
 * FreeLibrary over dlopen, dlsym and dlclose; GetLastError gives 126 (module not found) after a
 * failed LoadLibrary, 127 (procedure not found) after a failed GetProcAddress, else 0.
 * FreeLibrary, like Windows', refuses a handle that LoadLibrary did not give (DllInvoke frees the
 * error code it keeps in place of the handle when loading failed), so it keeps a list of them,
 * locked because DllInvoke frees from its finalizer thread. */
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

static intptr_t last_error;
static void **handles;
static size_t count, room;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

void *LoadLibrary(const char *path)
{
    void *lib = dlopen(path, RTLD_NOW);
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
    void *proc = lib ? dlsym(lib, name) : 0;
    last_error = proc ? 0 : 127;
    return proc;
}

int FreeLibrary(void *lib)
{
    int found = 0;
    pthread_mutex_lock(&lock);
    for (size_t i = 0; i < count && !found; i++) {
        if (handles[i] == lib) {
            handles[i] = handles[--count];
            found = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return found && dlclose(lib) == 0;
}

intptr_t GetLastError(void)
{
    return last_error;
}
