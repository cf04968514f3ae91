/* Stand-in for gdi32.dll (the Windows desktop host) under Mono on Linux: the device-context calls of RenneVo.Core's
   screen copies (Win32Window.GetScreenBitmap, DesktopAsBitmap) and outline (HilighterForm), and of
   RenneVo.TesseractWrapper.Managed's screen capture (WindowWrapper), which Mono's gdi32 mapping (libgdiplus) lacks.
   Built into bin/libgdi32.so and mapped by RenneVo.Core.dll.config and RenneVo.TesseractWrapper.Managed.dll.config.
   A window's device context (the user32 stand-in's GetWindowDC and GetDC) copies from the X server's screen
   (DISPLAY) at the window's place. A bitmap is a libgdiplus bitmap, the handle that Mono's Image.FromHbitmap takes
   and Bitmap.GetHbitmap gives. A copy goes into the bitmap selected into a memory device context, or into the
   Graphics whose device context Mono's Graphics.GetHdc handed out. */
#include <pthread.h>
#include <stdlib.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* A device context of these stand-ins (the same in the user32 stand-in): a window's, with the window's place on the
   screen, or a memory one, with the bitmap selected into it. */
struct DeviceContext { unsigned int tag; int x, y; void *bitmap; };
#define DEVICE_CONTEXT 0x43443332u

/* libgdiplus, which Mono's System.Drawing runs on. */
#define PixelFormat32bppRGB 0x22009
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipGetImageGraphicsContext(void *image, void **graphics);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipDeleteGraphics(void *graphics);
int GdipDisposeImage(void *image);
int GdipGetDC(void *graphics, void **dc);
int GdipReleaseDC(void *graphics, void *dc);

static pthread_mutex_t screenLock = PTHREAD_MUTEX_INITIALIZER;
static Display *screen;

static struct DeviceContext *Ours(void *dc) {
  return dc && ((struct DeviceContext *)dc)->tag == DEVICE_CONTEXT ? dc : NULL;
}

void *CreateCompatibleDC(void *dc) {
  struct DeviceContext *memory = calloc(1, sizeof *memory);
  memory->tag = DEVICE_CONTEXT;
  return memory;
}

/* A screen-like bitmap: 32 bits a pixel, RGB. */
void *CreateCompatibleBitmap(void *dc, int width, int height) {
  void *bitmap = NULL;
  GdipCreateBitmapFromScan0(width, height, 0, PixelFormat32bppRGB, NULL, &bitmap);
  return bitmap;
}

/* Selects a bitmap into a memory device context; answers the one selected before. */
void *SelectObject(void *dc, void *object) {
  struct DeviceContext *memory = Ours(dc);
  void *before = memory ? memory->bitmap : NULL;
  if (memory)
    memory->bitmap = object;
  return before;
}

/* Copies the screen under the source window's device context, from (sourceX, sourceY) of the window, into the
   destination at (x, y). The part that lies off the screen is not copied. */
int BitBlt(void *dc, int x, int y, int width, int height, void *sourceDc, int sourceX, int sourceY, unsigned int rop) {
  struct DeviceContext *source = Ours(sourceDc), *memory = Ours(dc);
  XImage *image = NULL;
  void *copy = NULL, *graphics = NULL;
  int left = 0, top = 0, copied = 0, i;
  pthread_mutex_lock(&screenLock);
  if (source && (screen || (screen = XOpenDisplay(NULL)))) {
    int right = source->x + sourceX + width, bottom = source->y + sourceY + height;
    left = source->x + sourceX > 0 ? source->x + sourceX : 0;
    top = source->y + sourceY > 0 ? source->y + sourceY : 0;
    right = right < DisplayWidth(screen, DefaultScreen(screen)) ? right : DisplayWidth(screen, DefaultScreen(screen));
    bottom = bottom < DisplayHeight(screen, DefaultScreen(screen)) ? bottom : DisplayHeight(screen, DefaultScreen(screen));
    if (right > left && bottom > top)
      image = XGetImage(screen, DefaultRootWindow(screen), left, top, right - left, bottom - top, AllPlanes, ZPixmap);
  }
  pthread_mutex_unlock(&screenLock);
  /* The screen is opaque, but X leaves its pixels' fourth byte 0, which an ARGB bitmap would take for transparent. */
  for (i = 0; image && image->bits_per_pixel == 32 && i < image->height * image->bytes_per_line / 4; i++)
    ((unsigned int *)image->data)[i] |= 0xFF000000u;
  if (image && image->bits_per_pixel == 32 &&
      GdipCreateBitmapFromScan0(image->width, image->height, image->bytes_per_line, PixelFormat32bppRGB, image->data,
                                &copy) == 0) {
    x += left - source->x - sourceX;
    y += top - source->y - sourceY;
    if (memory && memory->bitmap && GdipGetImageGraphicsContext(memory->bitmap, &graphics) == 0) {
      copied = GdipDrawImageRectI(graphics, copy, x, y, image->width, image->height) == 0;
      GdipDeleteGraphics(graphics);
    } else if (!memory && GdipReleaseDC(dc, dc) == 0) {
      /* Mono's device context is its Graphics, busy until released; it is handed back busy. */
      copied = GdipDrawImageRectI(dc, copy, x, y, image->width, image->height) == 0;
      GdipGetDC(dc, &graphics);
    }
    GdipDisposeImage(copy);
  }
  if (image)
    XDestroyImage(image);
  return copied;
}

int DeleteObject(void *object) {
  return object && GdipDisposeImage(object) == 0;
}

int DeleteDC(void *dc) {
  if (!Ours(dc))
    return 0;
  free(dc);
  return 1;
}
