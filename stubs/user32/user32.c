/*
 * Stand-in for the Windows user32.dll on the X server of stubs/display. Only the three calls
 * the program uses are here: GetCursorPos, SetCursorPos and SendInput. Mono loads it for
 * DllImport("user32.dll") when it lies beside the .exe as libuser32.so.
 *
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lXtst
 *
 * Each call opens the display named by DISPLAY and closes it again, so any thread may call in.
 */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/extensions/XTest.h>

typedef struct { int x; int y; } POINT;

/* Windows x64 layout: the union starts 8 bytes in, and sizeof(INPUT) is 40. */
typedef struct
{
    int dx;
    int dy;
    unsigned int mouseData;
    unsigned int dwFlags;
    unsigned int time;
    uintptr_t dwExtraInfo;
} MOUSEINPUT;

typedef struct
{
    unsigned int type;
    MOUSEINPUT mi;
} INPUT;

int GetCursorPos(POINT *pt)
{
    Display *dpy = XOpenDisplay(NULL);
    Window root, child;
    int rx, ry, wx, wy, ok;
    unsigned int mask;

    if (dpy == NULL)
    {
        return 0;
    }
    ok = XQueryPointer(dpy, DefaultRootWindow(dpy), &root, &child, &rx, &ry, &wx, &wy, &mask);
    if (ok && pt != NULL)
    {
        pt->x = rx;
        pt->y = ry;
    }
    XCloseDisplay(dpy);
    return ok ? 1 : 0;
}

int SetCursorPos(int x, int y)
{
    Display *dpy = XOpenDisplay(NULL);

    if (dpy == NULL)
    {
        return 0;
    }
    XWarpPointer(dpy, None, DefaultRootWindow(dpy), 0, 0, 0, 0, x, y);
    XSync(dpy, False);
    XCloseDisplay(dpy);
    return 1;
}

unsigned int SendInput(unsigned int n, INPUT *inputs, int cbSize)
{
    Display *dpy;
    unsigned int i;

    if (inputs == NULL || cbSize < (int)sizeof(INPUT) || (dpy = XOpenDisplay(NULL)) == NULL)
    {
        return 0;
    }
    for (i = 0; i < n; i++)
    {
        const INPUT *in = (const INPUT *)((const char *)inputs + (size_t)i * cbSize);

        if (in->type != 0) /* INPUT_MOUSE only */
        {
            continue;
        }
        if (in->mi.dwFlags & 0x0001) /* MOUSEEVENTF_MOVE: relative by dx, dy */
        {
            XTestFakeRelativeMotionEvent(dpy, in->mi.dx, in->mi.dy, CurrentTime);
        }
        if (in->mi.dwFlags & 0x0002) /* MOUSEEVENTF_LEFTDOWN */
        {
            XTestFakeButtonEvent(dpy, 1, True, CurrentTime);
        }
        if (in->mi.dwFlags & 0x0004) /* MOUSEEVENTF_LEFTUP */
        {
            XTestFakeButtonEvent(dpy, 1, False, CurrentTime);
        }
    }
    XSync(dpy, False);
    XCloseDisplay(dpy);
    return n;
}
