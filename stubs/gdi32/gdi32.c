/*
 * Stand-in for the three gdi32.dll functions the LED simulator calls (Windows' GDI is not on
 * Linux): CreateCompatibleDC, SelectObject and BitBlt, built on libgdiplus, which Mono already
 * uses for System.Drawing. src/App.config maps gdi32.dll to this library under Mono.
 *
 * A memory DC is a small integer handle (the program keeps it in an int). SelectObject binds it
 * to a Graphics made on the bitmap that Mono's GetHbitmap handed over, and BitBlt turns both
 * handles into Graphics before it hands on to libgdiplus's own BitBlt. Any other handle, such as
 * the window handle from Graphics.GetHdc, passes through as it is. The program never deletes a
 * DC, so handles are not reused; each simulation start takes 36.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stddef.h>

#define MAX_DC 65536

typedef int (*GetImageGraphicsContext) (void *image, void **graphics);
typedef int (*BitBltFunc) (void *dest, int x, int y, int width, int height, void *src, int xSrc, int ySrc, unsigned int rop);

static void *memory_dc[MAX_DC];
static int dc_count = 0;

static void *gdiplus (const char *name)
{
	static void *lib = NULL;
	if (lib == NULL)
		lib = dlopen ("libgdiplus.so.0", RTLD_LAZY);
	return lib == NULL ? NULL : dlsym (lib, name);
}

static void *graphics_of (void *hdc)
{
	intptr_t handle = (intptr_t) hdc;
	if (handle > 0 && handle <= dc_count)
		return memory_dc[handle - 1];
	return hdc;
}

int CreateCompatibleDC (void *hdc)
{
	(void) hdc;
	if (dc_count >= MAX_DC)
		return 0;
	memory_dc[dc_count] = NULL;
	return ++dc_count;
}

int SelectObject (void *hdc, void *bitmap)
{
	intptr_t handle = (intptr_t) hdc;
	GetImageGraphicsContext context = (GetImageGraphicsContext) gdiplus ("GdipGetImageGraphicsContext");
	void *graphics = NULL;
	if (handle < 1 || handle > dc_count || context == NULL || context (bitmap, &graphics) != 0)
		return 0;
	memory_dc[handle - 1] = graphics;
	return 1;
}

int BitBlt (void *dest, int x, int y, int width, int height, void *src, int xSrc, int ySrc, unsigned int rop)
{
	BitBltFunc blit = (BitBltFunc) gdiplus ("BitBlt");
	if (blit == NULL)
		return 0;
	return blit (graphics_of (dest), x, y, width, height, graphics_of (src), xSrc, ySrc, rop);
}
