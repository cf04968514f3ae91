/* Stand-in for user32.dll (the Windows desktop host) under Mono on Linux: only the entry points the suite calls.
   Built into bin/libuser32.so, the name Mono probes for "user32". It knows no desktop of its own: no key held
   down, no layered window; keys translate as on a US keyboard. The windows it lists are the
   X server's (DISPLAY): a window handle is an X window id, its owner the process of the X client that made it (the
   X-Resource extension), its title and class its WM_NAME and WM_CLASS, its place its X geometry; the foreground
   window is the top-level window that holds X's input focus. Without an X server it lists none. */
#include <dlfcn.h>
#include <iconv.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>

/* The X server, over a connection of this library's own, used under desktopLock. Its errors (a window that closed
   meanwhile, a handle that is no window) are ignored; those of the program's own connections go to their handler. */
static pthread_mutex_t desktopLock = PTHREAD_MUTEX_INITIALIZER;
static Display *desktop;
static int (*programErrors)(Display *, XErrorEvent *);

static int OnXError(Display *display, XErrorEvent *error) {
  return display == desktop || !programErrors ? 0 : programErrors(display, error);
}

static Display *OpenDesktop(void) {
  if (!desktop && (desktop = XOpenDisplay(NULL)))
    programErrors = XSetErrorHandler(OnXError);
  return desktop;
}

/* The process of the X client that made the window, or 0 for a handle that is no window. */
static unsigned int OwnerProcess(Window window) {
  XWindowAttributes attributes;
  XResClientIdSpec spec = {window, XRES_CLIENT_ID_PID_MASK};
  XResClientIdValue *ids = NULL;
  long count = 0, i;
  pid_t pid = -1;
  if (!window || !OpenDesktop() || !XGetWindowAttributes(desktop, window, &attributes))
    return 0;
  if (XResQueryClientIds(desktop, 1, &spec, &count, &ids) == Success) {
    for (i = 0; i < count && pid == -1; i++)
      pid = XResGetClientPid(&ids[i]);
    XResClientIdsDestroy(count, ids);
  }
  return pid > 0 ? (unsigned int)pid : 0;
}

typedef int (*EnumWindowsProc)(void *window, long param);

/* Calls back for the top-level windows, topmost first, of the given process (0: of all), until the callback answers
   0. As on Windows, every window listed has an owner: one whose X client is not a local process is left out. The
   list is taken first, so that the callback may ask about the windows. */
static int EnumTopLevel(unsigned int process, EnumWindowsProc callback, long param) {
  Window root, parent, *children = NULL, *windows;
  unsigned int count = 0, found = 0, i;
  pthread_mutex_lock(&desktopLock);
  if (OpenDesktop())
    XQueryTree(desktop, DefaultRootWindow(desktop), &root, &parent, &children, &count);
  windows = malloc((count + 1) * sizeof(Window));
  for (i = count; i > 0; i--) {
    unsigned int owner = OwnerProcess(children[i - 1]);
    if (owner && (!process || owner == process))
      windows[found++] = children[i - 1];
  }
  if (children)
    XFree(children);
  pthread_mutex_unlock(&desktopLock);
  for (i = 0; i < found && callback((void *)windows[i], param); i++)
    ;
  free(windows);
  return 1;
}

/* Copies UTF-8 text as UTF-16 into chars (at most size - 1 units and a 0); answers the units copied, or with no
   buffer all the units of the text. */
static int CopyUtf16(char *text, unsigned short *chars, int size) {
  size_t inLeft = strlen(text), outLeft = 4 * inLeft + 4;
  char *utf16 = malloc(outLeft), *end = utf16;
  iconv_t converter = iconv_open("UTF-16LE", "UTF-8");
  int units;
  iconv(converter, &text, &inLeft, &end, &outLeft);
  iconv_close(converter);
  units = (int)((end - utf16) / 2);
  if (chars) {
    if (units > size - 1)
      units = size > 0 ? size - 1 : 0;
    memcpy(chars, utf16, units * 2);
    if (size > 0)
      chars[units] = 0;
  }
  free(utf16);
  return units;
}

/* The window's title (_NET_WM_NAME, else WM_NAME) in UTF-16, as CopyUtf16 answers. */
static int WindowTitle(void *window, unsigned short *chars, int size) {
  XTextProperty property = {0};
  char **list = NULL;
  int count = 0, units = 0;
  pthread_mutex_lock(&desktopLock);
  if (window && OpenDesktop() &&
      (XGetTextProperty(desktop, (Window)window, &property, XInternAtom(desktop, "_NET_WM_NAME", False)) ||
       XGetWMName(desktop, (Window)window, &property)) &&
      Xutf8TextPropertyToTextList(desktop, &property, &list, &count) >= Success && count > 0)
    units = CopyUtf16(list[0], chars, size);
  if (list)
    XFreeStringList(list);
  if (property.value)
    XFree(property.value);
  pthread_mutex_unlock(&desktopLock);
  if (chars && size > 0 && units == 0)
    chars[0] = 0;
  return units;
}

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

/* The foreground window (also RenneVo.Core's Win32Window): the top-level window that holds X's input focus, or 0
   when none does. */
void *GetForegroundWindow(void) {
  Window focus = None, root, parent, *children;
  unsigned int count;
  int revert, found;
  pthread_mutex_lock(&desktopLock);
  if (OpenDesktop())
    XGetInputFocus(desktop, &focus, &revert);
  while (focus > PointerRoot) {
    children = NULL;
    found = XQueryTree(desktop, focus, &root, &parent, &children, &count);
    if (children)
      XFree(children);
    if (found && parent == root)
      break;
    focus = found ? parent : None;
  }
  pthread_mutex_unlock(&desktopLock);
  return focus > PointerRoot ? (void *)focus : 0;
}

/* The window's owner (also for RenneVo.Core's windows and the folder watcher's kill switch). X has no threads of
   windows, so the thread answered is the owner's main thread, whose id on Linux is the process id. 0 for a handle
   that is no window. */
unsigned int GetWindowThreadProcessId(void *hWnd, unsigned int *processId) {
  unsigned int owner;
  pthread_mutex_lock(&desktopLock);
  owner = OwnerProcess((Window)hWnd);
  pthread_mutex_unlock(&desktopLock);
  if (processId)
    *processId = owner;
  return owner;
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

/* LorveNor.UI.Input: the desktop mouse hook (MtMouseGlobalHook, WH_MOUSE_LL). X passes no other program's input
   through a hook: the hook is answered with a handle of its type and never called; removing it succeeds. */
int SetWindowsHookEx(int idHook, void *proc, void *module, int threadId) {
  return idHook;
}

int UnhookWindowsHookEx(int hook) {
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

/* RenneVo.Core: the window scanner (Win32WindowScan, Win32Window): the desktop's top-level windows, searched for the
   registered windows, and a program's own (EnumThreadWindows), searched for the forms that a run hides. */

int EnumWindows(EnumWindowsProc callback, long param) {
  return EnumTopLevel(0, callback, param);
}

int EnumThreadWindows(unsigned int threadId, EnumWindowsProc callback, long param) {
  return threadId ? EnumTopLevel(threadId, callback, param) : 0;
}

/* RenneVo.AppspaceEditor: the window picker (WindowSelectDialog) lists the desktop's children, the top-level windows
   as EnumWindows lists them. Only the desktop (the null handle that GetDesktopWindow answers) is asked for its
   children; another window's are not listed. */
int EnumChildWindows(void *window, EnumWindowsProc callback, long param) {
  return window ? 0 : EnumTopLevel(0, callback, param);
}

/* The window's map state (IsUnmapped, IsUnviewable, IsViewable), or -1 for a handle that is no window. */
static int MapState(void *window) {
  XWindowAttributes attributes;
  int state;
  pthread_mutex_lock(&desktopLock);
  state = -1;
  if (window && OpenDesktop() && XGetWindowAttributes(desktop, (Window)window, &attributes))
    state = attributes.map_state;
  pthread_mutex_unlock(&desktopLock);
  return state;
}

/* Whether the window is shown (the picker lists the shown ones): mapped, and its ancestors too (X's viewable). */
int IsWindowVisible(void *window) {
  return MapState(window) == IsViewable;
}

struct Rect { int left, top, right, bottom; };

/* Under desktopLock: the window's attributes and its outer rectangle, its border included, in screen (root)
   coordinates; 0 for a handle that is no window. */
static int OuterRect(Window window, XWindowAttributes *attributes, struct Rect *rectangle) {
  Window child;
  int x, y;
  if (!window || !OpenDesktop() || !XGetWindowAttributes(desktop, window, attributes) ||
      !XTranslateCoordinates(desktop, window, attributes->root, 0, 0, &x, &y, &child))
    return 0;
  rectangle->left = x - attributes->border_width;
  rectangle->top = y - attributes->border_width;
  rectangle->right = x + attributes->width + attributes->border_width;
  rectangle->bottom = y + attributes->height + attributes->border_width;
  return 1;
}

/* RenneVo.Commander, RenneVo.Core: the magic button is placed beside its window (MagicButton, MagicButtonSimulator):
   the window's outer rectangle; 0 for a handle that is no window. */
int GetWindowRect(void *window, struct Rect *rectangle) {
  XWindowAttributes attributes;
  int found;
  pthread_mutex_lock(&desktopLock);
  found = OuterRect((Window)window, &attributes, rectangle);
  pthread_mutex_unlock(&desktopLock);
  return found;
}

/* RenneVo.Core: the scripts' window calls (Win32Window, under RegWinInfo and WindowInfo) and a RegWin brought to the
   front (RegWin.BringToFront). This desktop has no window manager: a top-level window's X geometry is its place, it
   is maximized when it covers the root and minimized when it is unmapped (as an iconified window is). A window that
   ShowWindow maximizes keeps its earlier place in a property of its own, _USER32_NORMAL_PLACE, for its restore. */

static int CoversRoot(XWindowAttributes *attributes, struct Rect *place) {
  return place->left <= 0 && place->top <= 0 && place->right >= WidthOfScreen(attributes->screen) &&
         place->bottom >= HeightOfScreen(attributes->screen);
}

/* Under desktopLock: the earlier place of a window that covers the root, else its place. */
static void NormalPlace(Window window, XWindowAttributes *attributes, struct Rect *place) {
  Atom type;
  int format;
  unsigned long count, after;
  unsigned char *data = NULL;
  if (CoversRoot(attributes, place) &&
      XGetWindowProperty(desktop, window, XInternAtom(desktop, "_USER32_NORMAL_PLACE", False), 0, 4, False,
                         XA_INTEGER, &type, &format, &count, &after, &data) == Success && count == 4) {
    place->left = ((long *)data)[0];
    place->top = ((long *)data)[1];
    place->right = ((long *)data)[2];
    place->bottom = ((long *)data)[3];
  }
  if (data)
    XFree(data);
}

struct WindowPlacement { int length, flags, showCmd, minX, minY, maxX, maxY; struct Rect normal; };

/* The window's state (SW_SHOWMINIMIZED, SW_SHOWMAXIMIZED or SW_SHOWNORMAL) and its normal place; 0 for a handle
   that is no window. */
int GetWindowPlacement(void *window, struct WindowPlacement *placement) {
  XWindowAttributes attributes;
  struct Rect place;
  int found;
  pthread_mutex_lock(&desktopLock);
  found = OuterRect((Window)window, &attributes, &place);
  if (found) {
    memset(placement, 0, sizeof(*placement));
    placement->length = sizeof(*placement);
    placement->showCmd = attributes.map_state == IsUnmapped ? 2 : CoversRoot(&attributes, &place) ? 3 : 1;
    NormalPlace((Window)window, &attributes, &place);
    placement->normal = place;
  }
  pthread_mutex_unlock(&desktopLock);
  return found;
}

/* The window's inside, from 0,0. */
int GetClientRect(void *window, struct Rect *rectangle) {
  XWindowAttributes attributes;
  int found;
  pthread_mutex_lock(&desktopLock);
  found = window && OpenDesktop() && XGetWindowAttributes(desktop, (Window)window, &attributes);
  if (found) {
    rectangle->left = rectangle->top = 0;
    rectangle->right = attributes.width;
    rectangle->bottom = attributes.height;
  }
  pthread_mutex_unlock(&desktopLock);
  return found;
}

struct WindowInfo { unsigned int size; struct Rect window, client; unsigned int style, exStyle, status, xBorders, yBorders;
                     unsigned short type, creatorVersion; };

/* RenneVo.Core: a window's copy (Win32Window.WindowAsBitmap, WindowClientAsBitmap): the window's outer rectangle
   and its inside (the X window within its border), both on the screen, and its border; 0 for a handle that is no
   window. */
int GetWindowInfo(void *window, struct WindowInfo *info) {
  XWindowAttributes attributes;
  int found;
  pthread_mutex_lock(&desktopLock);
  found = OuterRect((Window)window, &attributes, &info->window);
  if (found) {
    info->client.left = info->window.left + attributes.border_width;
    info->client.top = info->window.top + attributes.border_width;
    info->client.right = info->window.right - attributes.border_width;
    info->client.bottom = info->window.bottom - attributes.border_width;
    info->xBorders = info->yBorders = attributes.border_width;
  }
  pthread_mutex_unlock(&desktopLock);
  return found;
}

int IsZoomed(void *window) {
  XWindowAttributes attributes;
  struct Rect place;
  int zoomed;
  pthread_mutex_lock(&desktopLock);
  zoomed = OuterRect((Window)window, &attributes, &place) && CoversRoot(&attributes, &place);
  pthread_mutex_unlock(&desktopLock);
  return zoomed;
}

int IsIconic(void *window) {
  return MapState(window) == IsUnmapped;
}

/* Hides (SW_HIDE) or minimizes (SW_SHOWMINIMIZED, SW_MINIMIZE, SW_SHOWMINNOACTIVE, SW_FORCEMINIMIZE) the window by
   unmapping it; any other command maps and raises it, SW_SHOWMAXIMIZED over the whole root (its place kept), and
   SW_SHOWNORMAL and SW_RESTORE back at its kept place. Answers whether it was shown before. */
int ShowWindow(int window, int command) {
  XWindowAttributes attributes;
  struct Rect place, normal;
  long kept[4];
  int shown = 0;
  pthread_mutex_lock(&desktopLock);
  if (OuterRect((Window)window, &attributes, &place)) {
    shown = attributes.map_state == IsViewable;
    normal = place;
    NormalPlace((Window)window, &attributes, &normal);
    if (command == 3 && !CoversRoot(&attributes, &place)) {
      kept[0] = place.left, kept[1] = place.top, kept[2] = place.right, kept[3] = place.bottom;
      XChangeProperty(desktop, (Window)window, XInternAtom(desktop, "_USER32_NORMAL_PLACE", False), XA_INTEGER, 32,
                      PropModeReplace, (unsigned char *)kept, 4);
      XMoveResizeWindow(desktop, (Window)window, 0, 0, WidthOfScreen(attributes.screen) - 2 * attributes.border_width,
                        HeightOfScreen(attributes.screen) - 2 * attributes.border_width);
    } else if ((command == 1 || command == 9) && memcmp(&normal, &place, sizeof(place)))
      XMoveResizeWindow(desktop, (Window)window, normal.left, normal.top,
                        normal.right - normal.left - 2 * attributes.border_width,
                        normal.bottom - normal.top - 2 * attributes.border_width);
    if (command == 0 || command == 2 || command == 6 || command == 7 || command == 11)
      XUnmapWindow(desktop, (Window)window);
    else
      XMapRaised(desktop, (Window)window);
    XSync(desktop, False);
  }
  pthread_mutex_unlock(&desktopLock);
  return shown;
}

/* Moves (unless SWP_NOMOVE), sizes (unless SWP_NOSIZE) and restacks (unless SWP_NOZORDER) the window: to the top for
   HWND_TOP and HWND_TOPMOST, to the bottom for HWND_BOTTOM, below the given window else, unchanged for
   HWND_NOTOPMOST; SWP_SHOWWINDOW maps it, SWP_HIDEWINDOW unmaps it. */
int SetWindowPos(void *window, int after, int x, int y, int width, int height, unsigned int flags) {
  XWindowAttributes attributes;
  XWindowChanges changes;
  unsigned int mask = 0;
  int found;
  pthread_mutex_lock(&desktopLock);
  found = window && OpenDesktop() && XGetWindowAttributes(desktop, (Window)window, &attributes);
  if (found) {
    changes.x = x;
    changes.y = y;
    changes.width = width - 2 * attributes.border_width;
    changes.height = height - 2 * attributes.border_width;
    changes.sibling = (Window)(unsigned int)after;
    changes.stack_mode = after == 0 || after == -1 ? Above : Below;
    mask = (flags & 0x2 ? 0 : CWX | CWY) | (flags & 0x1 ? 0 : CWWidth | CWHeight) |
           (flags & 0x4 || after == -2 ? 0 : CWStackMode | (after > 1 ? CWSibling : 0));
    XConfigureWindow(desktop, (Window)window, mask, &changes);
    if (flags & 0x40)
      XMapWindow(desktop, (Window)window);
    if (flags & 0x80)
      XUnmapWindow(desktop, (Window)window);
    XSync(desktop, False);
  }
  pthread_mutex_unlock(&desktopLock);
  return found;
}

/* Gives the window X's input focus; answers the window that held it, or 0. */
void *SetFocus(void *window) {
  Window focus = None;
  int revert;
  pthread_mutex_lock(&desktopLock);
  if (window && OpenDesktop()) {
    XGetInputFocus(desktop, &focus, &revert);
    XSetInputFocus(desktop, (Window)window, RevertToParent, CurrentTime);
    XSync(desktop, False);
  }
  pthread_mutex_unlock(&desktopLock);
  return focus > PointerRoot ? (void *)focus : 0;
}

/* Raises the window; a shown top-level window also gets X's input focus, as Windows activates it. */
int BringWindowToTop(void *window) {
  XWindowAttributes attributes;
  Window root, parent, *children = NULL;
  unsigned int count;
  int found;
  pthread_mutex_lock(&desktopLock);
  found = window && OpenDesktop() && XGetWindowAttributes(desktop, (Window)window, &attributes);
  if (found) {
    XRaiseWindow(desktop, (Window)window);
    if (attributes.map_state == IsViewable && XQueryTree(desktop, (Window)window, &root, &parent, &children, &count) &&
        parent == root)
      XSetInputFocus(desktop, (Window)window, RevertToParent, CurrentTime);
    if (children)
      XFree(children);
    XSync(desktop, False);
  }
  pthread_mutex_unlock(&desktopLock);
  return found;
}

int GetWindowTextLengthW(void *window) {
  return WindowTitle(window, NULL, 0);
}

int GetWindowTextW(void *window, unsigned short *chars, int size) {
  return WindowTitle(window, chars, size);
}

/* The class of the window's WM_CLASS in UTF-16, as CopyUtf16 answers; 0 for a window without one. */
static int WindowClass(void *window, unsigned short *chars, int size) {
  XClassHint hint = {0};
  int units = 0;
  pthread_mutex_lock(&desktopLock);
  if (window && OpenDesktop() && XGetClassHint(desktop, (Window)window, &hint))
    units = CopyUtf16(hint.res_class, chars, size);
  if (hint.res_name)
    XFree(hint.res_name);
  if (hint.res_class)
    XFree(hint.res_class);
  pthread_mutex_unlock(&desktopLock);
  return units;
}

struct ClassSearch { unsigned short *chars; int size, units; };

static int TakeClass(void *window, long param) {
  struct ClassSearch *search = (struct ClassSearch *)param;
  search->units = WindowClass(window, search->chars, search->size);
  return search->units == 0;
}

/* The class of WM_CLASS (the program's class name, as "Mono" or "Chromium"). X names the class of a program, not of
   each window: a window without one (a Mono form) has that of the first top-level window of its process that has one
   (a Mono program's GTK window, made for its visual styles). */
int GetClassNameW(void *window, unsigned short *chars, int size) {
  struct ClassSearch search = {chars, size, WindowClass(window, chars, size)};
  unsigned int owner = search.units ? 0 : GetWindowThreadProcessId(window, NULL);
  if (owner)
    EnumTopLevel(owner, TakeClass, (long)&search);
  if (search.units == 0 && size > 0)
    chars[0] = 0;
  return search.units;
}

/* RenneVo.Commander (ChromiumBrowserAccessibility), RenneVo.Core, the DMS services: the desktop's settings (screen
   reader, cursors, font smoothing). This desktop has none to read or change: every call fails. */
int SystemParametersInfoW(unsigned int action, unsigned int param, void *value, unsigned int winIni) {
  return 0;
}

int SystemParametersInfo(unsigned int action, unsigned int param, void *value, unsigned int winIni) {
  return 0;
}

/* A device context of these stand-ins (the same in the gdi32 stand-in): a window's, with the window's place on the
   screen, or a memory one, with the bitmap selected into it. */
struct DeviceContext { unsigned int tag; int x, y; void *bitmap; };
#define DEVICE_CONTEXT 0x43443332u

/* RenneVo.Core (Win32Window's screen copies, HilighterForm), RenneVo.TesseractWrapper.Managed (the screen capture,
   ImageProcessor.CaptureScreen): a window's device context, through which the gdi32 stand-in copies what the X
   server shows at the window's place; the screen's for the null handle (the desktop). 0 for a handle that is no
   window. A Mono form's handle is its client window, so GetDC answers as GetWindowDC. */
void *GetWindowDC(void *window) {
  struct Rect place = {0};
  struct DeviceContext *dc;
  if (window && !GetWindowRect(window, &place))
    return 0;
  dc = calloc(1, sizeof *dc);
  dc->tag = DEVICE_CONTEXT;
  dc->x = place.left;
  dc->y = place.top;
  return dc;
}

void *GetDC(void *window) {
  return GetWindowDC(window);
}

int ReleaseDC(void *window, void *dc) {
  if (!dc)
    return 0;
  free(dc);
  return 1;
}

/* RenneVo.Core: a FindIt's window snapshot (FindItCore.SnipScreenshotHidden): the window's pixels, from its outer
   top left, drawn into the device context handed (Mono's, of a Graphics) through the gdi32 stand-in's screen copy
   (libgdi32.so beside this library). With no compositor X keeps no pixels of a covered part: it is copied as shown. */
int PrintWindow(void *window, void *dc, unsigned int flags) {
  static int (*bitBlt)(void *, int, int, int, int, void *, int, int, unsigned int);
  void *gdi32 = bitBlt ? NULL : dlopen("libgdi32.so", RTLD_LAZY);
  struct Rect place;
  void *windowDc;
  int printed;
  if (gdi32)
    bitBlt = (int (*)(void *, int, int, int, int, void *, int, int, unsigned int))dlsym(gdi32, "BitBlt");
  if (!bitBlt || !GetWindowRect(window, &place) || !(windowDc = GetWindowDC(window)))
    return 0;
  printed = bitBlt(dc, 0, 0, place.right - place.left, place.bottom - place.top, windowDc, 0, 0, 0x00CC0020);
  ReleaseDC(window, windowDc);
  return printed;
}

/* RenneVo.Core: the outline of a highlight (HilighterForm) is a layered window, its pixels blended over the screen.
   This desktop has no compositor to blend them: the window is not updated, and the call answers so. */
int UpdateLayeredWindow(void *window, void *screenDc, void *place, void *size, void *sourceDc, void *sourcePlace,
                        unsigned int colorKey, void *blend, unsigned int flags) {
  return 0;
}

/* RenneVo.Core: the topmost of the programs' forms, the owner of the asset dialogs (AssetManager.GetOwnerWindow,
   Win32Window.GetWindowWithHighestZOrder). The walk goes through the desktop's windows topmost first, each top-level
   window followed by its children: a Mono form's handle is not its top-level window but the client window within
   it. GetTopWindow(0) answers the first, GetWindow(window, GW_HWNDNEXT) the one after the window; 0 at the end. */
static Window NextInZOrder(Window after) {
  Window root, parent, *tops = NULL, *children, next = 0;
  unsigned int count = 0, childCount, i, j;
  int found = !after;
  pthread_mutex_lock(&desktopLock);
  if (OpenDesktop())
    XQueryTree(desktop, DefaultRootWindow(desktop), &root, &parent, &tops, &count);
  for (i = count; i > 0 && !next; i--) {
    if (found)
      next = tops[i - 1];
    found = found || tops[i - 1] == after;
    children = NULL;
    childCount = 0;
    if (!next)
      XQueryTree(desktop, tops[i - 1], &root, &parent, &children, &childCount);
    for (j = childCount; j > 0 && !next; j--) {
      if (found)
        next = children[j - 1];
      found = found || children[j - 1] == after;
    }
    if (children)
      XFree(children);
  }
  if (tops)
    XFree(tops);
  pthread_mutex_unlock(&desktopLock);
  return next;
}

void *GetTopWindow(void *window) {
  return window ? 0 : (void *)NextInZOrder(0);
}

void *GetWindow(void *window, unsigned int command) {
  return command == 2 && window ? (void *)NextInZOrder((Window)window) : 0;
}

/* RenneVo.Core's prompts and engine window (ChoiceForm, ShowTextForm, CustomForm, TextParsingForm, ActionEngineForm):
   a press on the title bar releases the mouse and asks the window manager to drag the window (WM_NCLBUTTONDOWN,
   HTCAPTION). This desktop has no window manager to drag it, and no Windows message queue that another call's
   messages (RxInput, Win32Window) could reach: the press is answered, nothing moves, and SendMessage answers 0. */
int ReleaseCapture(void) {
  return 1;
}

long SendMessage(void *window, unsigned int message, unsigned long wParam, long lParam) {
  return 0;
}

/* RenneVo.Core (IconHandler, MiScripts): frees the icon that the shell32 stand-in's SHGetFileInfo made, a libgdiplus
   image. */
int GdipDisposeImage(void *image);

int DestroyIcon(void *icon) {
  return icon && GdipDisposeImage(icon) == 0;
}
