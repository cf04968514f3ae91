/* Stand-in for kernel32.dll (the Windows desktop host) under Mono on Linux: only the entry points the suite calls.
   Built into bin/libkernel32.so; a <dllmap> in the calling program's .config points kernel32.dll's entries here. */
#include <sys/types.h>
#include <unistd.h>

/* ProcessIdToSessionId: the session a process runs in. Here the process's POSIX session (getsid), which a
   program started by another shares with it; fails (FALSE) for a process that does not exist. */
int ProcessIdToSessionId(unsigned int dwProcessId, unsigned int *pSessionId) {
  pid_t sid = getsid((pid_t)dwProcessId);
  if (sid < 0)
    return 0;
  *pSessionId = (unsigned int)sid;
  return 1;
}
