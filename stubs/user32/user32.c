/*
 * Stand-in for Windows' user32.dll on Linux: the four calls that LightPen3Lite's Win32Api
 * imports, done on the X server. Mono loads it for "user32.dll" as libuser32.so from
 * LD_LIBRARY_PATH. Window handles are X window ids.
 *   FindWindow          finds a window by its WM_CLASS class and/or its title
 *   SetForegroundWindow raises and focuses a window
 *   SetFocus            focuses a window
 *   mouse_event         presses and releases the buttons its flags name (XTest)
 * Build: gcc -shared -fPIC -o libuser32.so user32.c -lX11 -lXtst
 */
#include <string.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/extensions/XTest.h>

#define MOUSEEVENTF_LEFTDOWN 0x0002
#define MOUSEEVENTF_LEFTUP 0x0004
#define MOUSEEVENTF_RIGHTDOWN 0x0008
#define MOUSEEVENTF_RIGHTUP 0x0010

static Display *display;
static int (*previous_handler)(Display *, XErrorEvent *);

/* A window may vanish while it is looked at; such errors are ignored, not fatal. */
static int ignore_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

static Display *begin(void)
{
    if (!display) display = XOpenDisplay(NULL);
    if (display) previous_handler = XSetErrorHandler(ignore_error);
    return display;
}

static void end(void)
{
    XSync(display, False);
    XSetErrorHandler(previous_handler);
}

static int matches(Window w, const char *class_name, const char *title)
{
    int found = 1;
    if (class_name) {
        XClassHint hint = { 0, 0 };
        found = XGetClassHint(display, w, &hint) && hint.res_class && strcmp(hint.res_class, class_name) == 0;
        if (hint.res_name) XFree(hint.res_name);
        if (hint.res_class) XFree(hint.res_class);
    }
    if (found && title) {
        char *name = 0;
        found = XFetchName(display, w, &name) && name && strcmp(name, title) == 0;
        if (name) XFree(name);
    }
    return found;
}

static Window search(Window w, const char *class_name, const char *title)
{
    Window root, parent, *children = 0, hit = 0;
    unsigned int count = 0;
    if (matches(w, class_name, title)) return w;
    if (!XQueryTree(display, w, &root, &parent, &children, &count)) return 0;
    for (unsigned int i = 0; i < count && !hit; i++) hit = search(children[i], class_name, title);
    if (children) XFree(children);
    return hit;
}

void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    Window hit = 0;
    if (!begin()) return 0;
    if (lpClassName || lpWindowName) {
        Window root = DefaultRootWindow(display);
        Window top, parent, *children = 0;
        unsigned int count = 0;
        if (XQueryTree(display, root, &top, &parent, &children, &count)) {
            for (unsigned int i = 0; i < count && !hit; i++) hit = search(children[i], lpClassName, lpWindowName);
            if (children) XFree(children);
        }
    }
    end();
    return (void *)hit;
}

void *SetFocus(void *hWnd)
{
    Window previous = 0;
    int revert;
    if (!begin()) return 0;
    XGetInputFocus(display, &previous, &revert);
    if (hWnd) XSetInputFocus(display, (Window)hWnd, RevertToParent, CurrentTime);
    end();
    return (void *)previous;
}

int SetForegroundWindow(void *hWnd)
{
    if (!hWnd || !begin()) return 0;
    XRaiseWindow(display, (Window)hWnd);
    XSetInputFocus(display, (Window)hWnd, RevertToParent, CurrentTime);
    end();
    return 1;
}

void mouse_event(unsigned int dwFlags, unsigned int dx, unsigned int dy, unsigned int dwData, unsigned long dwExtraInfo)
{
    (void)dx; (void)dy; (void)dwData; (void)dwExtraInfo;
    if (!begin()) return;
    if (dwFlags & MOUSEEVENTF_LEFTDOWN) XTestFakeButtonEvent(display, 1, True, CurrentTime);
    if (dwFlags & MOUSEEVENTF_LEFTUP) XTestFakeButtonEvent(display, 1, False, CurrentTime);
    if (dwFlags & MOUSEEVENTF_RIGHTDOWN) XTestFakeButtonEvent(display, 3, True, CurrentTime);
    if (dwFlags & MOUSEEVENTF_RIGHTUP) XTestFakeButtonEvent(display, 3, False, CurrentTime);
    end();
}
