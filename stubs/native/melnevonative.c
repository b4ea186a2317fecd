/*
 * Stand-in for the Windows calls the program imports from user32 and gdi32 (mapped here with
 * <dllmap> in each assembly's .config). Windows is the host and is not rebuilt: each function
 * gives the plain answer that lets the code run.
 * - GetWindow: there are no native child windows (a Mono tab control has no scroll-button
 *   window), so none is found.
 * - GetClassName, IsWindowVisible, GetWindowRect, GetClientRect, GetWindowDC: no such window.
 * - ReleaseDC, ValidateRect, InvalidateRect: nothing to do, reported as done.
 * - BitBlt (gdi32): copies nothing; the capture stays blank.
 * - FindWindow: finds no window of another process (the programs run under Mono's own window
 *   driver, which has no such lookup), so SendMessage has no target and sends nothing.
 * - RegisterHotKey, UnregisterHotKey: there are no system-wide hotkeys here; reported as failed.
 * - GetSystemMetrics, SystemParametersInfo: the X display's screen size, and a work area that is
 *   the whole screen (no taskbar).
 * - MID_GetPSN (midlib.dll, the OEM device library): the device serial is the first 15
 *   characters of this machine's /etc/machine-id.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

void *GetWindow(void *hwnd, int cmd) { return 0; }
int GetClassName(void *hwnd, uint16_t *name, int max) { if (max > 0) name[0] = 0; return 0; }
int GetClassNameW(void *hwnd, uint16_t *name, int max) { return GetClassName(hwnd, name, max); }
int IsWindowVisible(void *hwnd) { return 0; }
int GetWindowRect(void *hwnd, RECT *rect) { memset(rect, 0, sizeof(RECT)); return 0; }
int GetClientRect(void *hwnd, RECT *rect) { memset(rect, 0, sizeof(RECT)); return 0; }
void *GetWindowDC(void *hwnd) { return 0; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }
int ValidateRect(void *hwnd, RECT *rect) { return 1; }
int InvalidateRect(void *hwnd, RECT *rect, int erase) { return 1; }
int BitBlt(void *dest, int x, int y, int w, int h, void *src, int sx, int sy, int rop) { return 1; }

int FindWindow(const char *className, const char *windowName) { return 0; }
int SendMessage(int hwnd, int msg, int wParam, void *lParam) { return 0; }
int RegisterHotKey(void *hwnd, int id, int modifiers, int vk) { return 0; }
int UnregisterHotKey(void *hwnd, int id) { return 0; }

int GetSystemMetrics(int index)
{
    void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
    if (!x11 || (index != 0 && index != 1)) return 0;
    void *(*openDisplay)(const char *) = dlsym(x11, "XOpenDisplay");
    int (*defaultScreen)(void *) = dlsym(x11, "XDefaultScreen");
    int (*displaySize)(void *, int) = dlsym(x11, index == 0 ? "XDisplayWidth" : "XDisplayHeight");
    int (*closeDisplay)(void *) = dlsym(x11, "XCloseDisplay");
    void *display = openDisplay(0);
    if (!display) return 0;
    int size = displaySize(display, defaultScreen(display));
    closeDisplay(display);
    return size;
}

int SystemParametersInfo(int action, int param, RECT *rect, int winIni)
{
    if (action != 48) return 0; /* SPI_GETWORKAREA */
    rect->left = 0;
    rect->top = 0;
    rect->right = GetSystemMetrics(0);
    rect->bottom = GetSystemMetrics(1);
    return rect->right > 0;
}

int MID_GetPSN(char *psn)
{
    char id[64] = "";
    FILE *file = fopen("/etc/machine-id", "r");
    if (!file) return 0;
    int ok = fgets(id, sizeof id, file) != 0;
    fclose(file);
    id[strcspn(id, "\r\n")] = 0;
    if (!ok || !id[0]) return 0;
    strncpy(psn, id, 15);
    psn[15] = 0;
    return 1;
}
