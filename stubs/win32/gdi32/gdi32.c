/* Stand-in for gdi32.dll (the Windows desktop host) under Mono on Linux: the device-context calls of
   RenneVo.TesseractWrapper.Managed's screen capture (WindowWrapper), which Mono's gdi32 mapping (libgdiplus) lacks.
   Built into bin/libgdi32.so and mapped by RenneVo.TesseractWrapper.Managed.dll.config. The desktop's user32
   stand-in hands out no device context; as in GDI, what is made from none, or copied to or from none, fails. */

void *CreateCompatibleDC(void *dc) {
  return 0;
}

void *CreateCompatibleBitmap(void *dc, int width, int height) {
  return 0;
}

void *SelectObject(void *dc, void *object) {
  return 0;
}

int BitBlt(void *dc, int x, int y, int width, int height, void *sourceDc, int sourceX, int sourceY, unsigned int rop) {
  return 0;
}

int DeleteObject(void *object) {
  return 0;
}

int DeleteDC(void *dc) {
  return 0;
}
