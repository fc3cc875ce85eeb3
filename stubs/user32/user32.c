/*
 * Stand-in for user32.dll on X11: keybd_event, the one member the program's jobs call. It sends the
 * Num Lock, Caps Lock and Scroll Lock keys down, or up with KEYEVENTF_KEYUP, to the X display named
 * by DISPLAY through the XTest extension, so the X server's lock state really toggles. Other keys
 * are ignored. Mono loads it as libuser32.so when this folder is on LD_LIBRARY_PATH.
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

#define VK_CAPITAL 0x14
#define VK_NUMLOCK 0x90
#define VK_SCROLL 0x91
#define KEYEVENTF_KEYUP 0x2

void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, int dwExtraInfo)
{
    KeySym keySym;
    switch (bVk)
    {
        case VK_NUMLOCK: keySym = XK_Num_Lock; break;
        case VK_CAPITAL: keySym = XK_Caps_Lock; break;
        case VK_SCROLL: keySym = XK_Scroll_Lock; break;
        default: return;
    }

    Display *display = XOpenDisplay(NULL);
    if (display == NULL)
    {
        return;
    }
    XTestFakeKeyEvent(display, XKeysymToKeycode(display, keySym), (dwFlags & KEYEVENTF_KEYUP) ? False : True, CurrentTime);
    XSync(display, False);
    XCloseDisplay(display);
}
