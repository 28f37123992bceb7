/* Stand-in for the VISA library installed on a device: answers the calls the gateway makes. */
#include <string.h>

int viOpenDefaultRM(int *session) { *session = 1; return 0; }

int viGetAttribute(int session, unsigned attribute, void *value)
{
    if (attribute == 0xBFFF0174u) { strcpy(value, "VISA stand-in: the device library that answers the calls the gateway makes on start"); return 0; }
    if (attribute == 0x3FFF0003u) { *(int *)value = 0x00712A05; return 0; }
    return (int)0xBFFF001Du;
}

int viClose(int session) { return 0; }
