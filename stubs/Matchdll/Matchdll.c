/* Stand-in for the maker's Matchdll.dll (called by BLL.RefComm.process), built by scripts/hosts.sh
 * as libMatchdll.so, the name Mono probes for "Matchdll.dll". Nothing says what the maker's library
 * computes: this one only compares the two strings it is given and returns 1 when they are equal,
 * 0 when not (or when either is null). */
#include <string.h>

int process(const char *a, const char *b)
{
    return a != 0 && b != 0 && strcmp(a, b) == 0;
}
