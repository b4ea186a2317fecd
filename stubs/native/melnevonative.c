/*
 * Stand-in for the Windows calls the program imports from user32 and gdi32 (mapped here with
 * <dllmap> in each assembly's .config). Windows is the host and is not rebuilt: each function
 * gives the plain answer that lets the code run.
 * - GetWindow: there are no native child windows (a Mono tab control has no scroll-button
 *   window), so none is found.
 * - GetClassName, IsWindowVisible, GetWindowRect, GetClientRect, GetWindowDC: no such window.
 * - ReleaseDC, ValidateRect, InvalidateRect: nothing to do, reported as done.
 * - BitBlt (gdi32): copies nothing; the capture stays blank.
 */
#include <stdint.h>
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
