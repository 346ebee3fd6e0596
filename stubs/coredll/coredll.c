/* Stand-in for Windows CE's coredll.dll: this machine has no phone power manager.
   Built with gcc into libcoredll.so beside the exe, where Mono finds it for [DllImport("coredll.dll")]. */
#include <stdio.h>

static int idle_resets;

void SystemIdleTimerReset(void)
{
    idle_resets++;
}

int SetSystemPowerState(const char *state, int flags, int options)
{
    printf("coredll: display switched off (power state flags 0x%08x, options 0x%08x)\n", flags, options);
    fflush(stdout);
    return 0;
}
