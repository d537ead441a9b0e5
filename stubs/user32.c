/* Stand-in for the three user32.dll calls the program makes, for Mono on X11 (built as
 * libuser32.so). A window's pixels come from XGetImage on its X window (what
 * Control.Handle is under Mono), wrapped in a GDI+ bitmap; libgdiplus's BitBlt copies them into
 * the caller's HDC, which under Mono is a GDI+ Graphics pointer. */
#include <X11/Xlib.h>
#include <X11/Xutil.h>

typedef void *GpImage;
typedef void *GpGraphics;
int GdipCreateBitmapFromScan0(int w, int h, int stride, int format, void *scan0, GpImage *bitmap);
int GdipGetImageGraphicsContext(GpImage image, GpGraphics *graphics);
int GdipDeleteGraphics(GpGraphics graphics);
int GdipDisposeImage(GpImage image);
int BitBlt(void *dest, int x, int y, int w, int h, void *src, int xSrc, int ySrc, unsigned rop);

#define PixelFormat32bppARGB 0x0026200A
#define SRCCOPY 0x00CC0020

/* What GetDC handed out, freed by ReleaseDC. */
static XImage *dcImage;
static GpImage dcBitmap;

static int ignore_error(Display *d, XErrorEvent *e) { return 0; }

/* The pixels of the X window (the root window for 0) as a GDI+ bitmap and its Graphics. */
static GpGraphics grab(Window w, XImage **image, GpImage *bitmap)
{
	Display *d = XOpenDisplay(NULL);
	XWindowAttributes a;
	GpGraphics g = NULL;
	int i;
	if (!d)
		return NULL;
	XSetErrorHandler(ignore_error);
	if (!w)
		w = DefaultRootWindow(d);
	if (XGetWindowAttributes(d, w, &a)
	    && (*image = XGetImage(d, w, 0, 0, a.width, a.height, AllPlanes, ZPixmap))) {
		/* X leaves the fourth byte of each pixel 0; GDI+ would read it as transparent. */
		for (i = 3; i < (*image)->bytes_per_line * a.height; i += 4)
			(*image)->data[i] = (char)0xff;
		GdipCreateBitmapFromScan0(a.width, a.height, (*image)->bytes_per_line,
			PixelFormat32bppARGB, (*image)->data, bitmap);
		GdipGetImageGraphicsContext(*bitmap, &g);
	}
	XCloseDisplay(d);
	return g;
}

static void release(GpGraphics g, XImage *image, GpImage bitmap)
{
	GdipDeleteGraphics(g);
	GdipDisposeImage(bitmap);
	XDestroyImage(image);
}

int PrintWindow(Window hwnd, void *hdc, unsigned flags)
{
	XImage *image;
	GpImage bitmap;
	GpGraphics g = grab(hwnd, &image, &bitmap);
	if (!g)
		return 0;
	BitBlt(hdc, 0, 0, image->width, image->height, g, 0, 0, SRCCOPY);
	release(g, image, bitmap);
	return 1;
}

void *GetDC(Window hwnd)
{
	return grab(hwnd, &dcImage, &dcBitmap);
}

int ReleaseDC(Window hwnd, void *hdc)
{
	if (!hdc)
		return 0;
	release(hdc, dcImage, dcBitmap);
	return 1;
}
