/* Stand-in for kernel32's LoadLibrary, which Mono lacks: loads the named library with dlopen. */
#include <dlfcn.h>

void *LoadLibrary(const char *fileName)
{
    return dlopen(fileName, RTLD_NOW);
}
