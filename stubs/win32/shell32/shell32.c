/* Stand-in for shell32.dll (the Windows shell, a host) under Mono on Linux: only the entry point the suite calls.
   Built into bin/libshell32.so, the name Mono probes for "shell32.dll". This desktop has no shell that knows the types
   of files, so a file's type icon is a plain one: an empty (transparent) icon of the size asked for, a libgdiplus
   icon, the handle that Mono's Icon.FromHandle takes and the user32 stand-in's DestroyIcon frees. */

/* libgdiplus, which Mono's System.Drawing runs on. */
#define PixelFormat32bppARGB 0x26200A
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipCreateHICONFromBitmap(void *bitmap, void **icon);
int GdipDisposeImage(void *image);

/* The start of Windows' SHFILEINFO: the icon, then fields this stand-in leaves as they are. */
struct FileInfo { void *icon; };
#define SHGFI_ICON 0x100
#define SHGFI_SMALLICON 0x1

/* RenneVo.Core (IconHandler.IconFromExtension for the file prompt, MiScripts' icons): with SHGFI_ICON, the icon of
   files like the path; 16x16 with SHGFI_SMALLICON, else 32x32. Answers 1 with the icon, 0 without. */
void *SHGetFileInfo(const char *path, unsigned int attributes, struct FileInfo *info, unsigned int size,
                    unsigned int flags) {
  void *bitmap = 0;
  int side = flags & SHGFI_SMALLICON ? 16 : 32;
  if (!(flags & SHGFI_ICON) || GdipCreateBitmapFromScan0(side, side, 0, PixelFormat32bppARGB, 0, &bitmap))
    return 0;
  GdipCreateHICONFromBitmap(bitmap, &info->icon);
  GdipDisposeImage(bitmap);
  return (void *)(long)(info->icon != 0);
}
