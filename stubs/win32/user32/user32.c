/* Stand-in for user32.dll (the Windows desktop host) under Mono on Linux: only the entry points the suite calls.
   Built into bin/libuser32.so, the name Mono probes for "user32". It knows no desktop of its own: no foreground
   window, no key held down; keys translate as on a US keyboard. */
#include <string.h>

/* LorveNor.UI.Input: the application keyboard hook (MtAppHook, MtKeyboard, MtInputThread). */

int GetKeyboardState(unsigned char *keyState) {
  memset(keyState, 0, 256);
  return 1;
}

void *GetKeyboardLayout(unsigned int threadId) {
  return (void *)0x04090409L; /* English (United States) */
}

short GetAsyncKeyState(int virtualKey) {
  return 0;
}

void *GetForegroundWindow(void) {
  return 0;
}

unsigned int GetWindowThreadProcessId(void *hWnd, unsigned int *processId) {
  if (processId)
    *processId = 0;
  return 0;
}

int AttachThreadInput(unsigned int idAttach, unsigned int idAttachTo, int attach) {
  return 0;
}

/* The character of a virtual key on a US keyboard, with Shift (0x10) and Caps Lock (0x14) from keyState.
   Returns 1 with the character in chars[0], or 0 for a key that types none. */
int ToAsciiEx(unsigned int virtualKey, unsigned int scanCode, const unsigned char *keyState, unsigned short *chars,
              unsigned int flags, void *layout) {
  static const char digitsShifted[] = ")!@#$%^&*(";
  static const struct { unsigned char vk; char plain, shifted; } oem[] = {
    {0xBA, ';', ':'}, {0xBB, '=', '+'}, {0xBC, ',', '<'}, {0xBD, '-', '_'}, {0xBE, '.', '>'}, {0xBF, '/', '?'},
    {0xC0, '`', '~'}, {0xDB, '[', '{'}, {0xDC, '\\', '|'}, {0xDD, ']', '}'}, {0xDE, '\'', '"'},
    {0x20, ' ', ' '}, {0x0D, '\r', '\r'}, {0x09, '\t', '\t'}, {0x08, '\b', '\b'}, {0x1B, 0x1B, 0x1B},
    {0x6A, '*', '*'}, {0x6B, '+', '+'}, {0x6D, '-', '-'}, {0x6E, '.', '.'}, {0x6F, '/', '/'}};
  int shift = (keyState[0x10] & 0x80) != 0;
  int caps = (keyState[0x14] & 0x01) != 0;
  char c = 0;
  unsigned int i;
  if (virtualKey >= 'A' && virtualKey <= 'Z')
    c = (char)((shift != caps) ? virtualKey : virtualKey + 32);
  else if (virtualKey >= '0' && virtualKey <= '9')
    c = shift ? digitsShifted[virtualKey - '0'] : (char)virtualKey;
  else if (virtualKey >= 0x60 && virtualKey <= 0x69)
    c = (char)('0' + virtualKey - 0x60);
  else
    for (i = 0; i < sizeof(oem) / sizeof(oem[0]); i++)
      if (oem[i].vk == virtualKey)
        c = shift ? oem[i].shifted : oem[i].plain;
  if (c == 0)
    return 0;
  *chars = (unsigned char)c;
  return 1;
}

/* RenneVo.Commander: the desktop's handle, which the screen DPI is read through (Graphics.FromHwnd). This desktop
   has no window of its own; the null handle stands for the screen. */
void *GetDesktopWindow(void) {
  return 0;
}

/* RenneVo.BlockEditor: the WebView2 host control paints through BeginPaint/EndPaint. This desktop has no window of
   its own to paint into: no device context is handed out, and ending the paint succeeds. */
void *BeginPaint(void *window, void *paint) {
  return 0;
}

int EndPaint(void *window, const void *paint) {
  return 1;
}
