/*
 * Stand-in for Windows' user32.dll, which Mono off Windows lacks: the window calls the add-in makes
 * (SolroFen.Win32.NativeMethods), done on the X11 windows that Mono's Windows Forms uses as handles.
 * Built as libuser32.so next to the add-in by User32.targets.
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <string.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { int x, y; } POINT;

#define GWL_HWNDPARENT (-8)

static Display *display(void)
{
    static Display *d;
    if (!d)
        d = XOpenDisplay(NULL);
    return d;
}

static int translate(long hwnd, int *x, int *y, XWindowAttributes *a)
{
    Display *d = display();
    Window child;
    if (!d || !hwnd || !XGetWindowAttributes(d, (Window)hwnd, a))
        return 0;
    return XTranslateCoordinates(d, (Window)hwnd, a->root, *x, *y, x, y, &child);
}

int GetWindowRect(long hwnd, RECT *rect)
{
    XWindowAttributes a;
    int x = 0, y = 0;
    memset(rect, 0, sizeof *rect);
    if (!translate(hwnd, &x, &y, &a))
        return 0;
    rect->left = x;
    rect->top = y;
    rect->right = x + a.width;
    rect->bottom = y + a.height;
    return 1;
}

int ClientToScreen(long hwnd, POINT *point)
{
    XWindowAttributes a;
    return translate(hwnd, &point->x, &point->y, &a);
}

int SetForegroundWindow(long hwnd)
{
    Display *d = display();
    if (!d || !hwnd)
        return 0;
    XRaiseWindow(d, (Window)hwnd);
    XFlush(d);
    return 1;
}

/* Only the owner (GWL_HWNDPARENT) is kept: X's transient-for hint keeps the window above its owner. */
long SetWindowLongPtr(long hwnd, int index, long value)
{
    Display *d = display();
    Window previous = 0;
    if (!d || !hwnd || index != GWL_HWNDPARENT)
        return 0;
    XGetTransientForHint(d, (Window)hwnd, &previous);
    XSetTransientForHint(d, (Window)hwnd, (Window)value);
    XFlush(d);
    return (long)previous;
}

int SetWindowLong(long hwnd, int index, int value)
{
    return (int)SetWindowLongPtr(hwnd, index, value);
}

int SetWindowTextW(long hwnd, const unsigned short *text)
{
    Display *d = display();
    char name[512];
    int i = 0;
    if (!d || !hwnd)
        return 0;
    for (; text && text[i] && i < (int)sizeof name - 1; i++)
        name[i] = text[i] < 128 ? (char)text[i] : '?';
    name[i] = 0;
    XStoreName(d, (Window)hwnd, name);
    XFlush(d);
    return 1;
}

int SetWindowText(long hwnd, const char *text)
{
    Display *d = display();
    if (!d || !hwnd)
        return 0;
    XStoreName(d, (Window)hwnd, text);
    XFlush(d);
    return 1;
}
