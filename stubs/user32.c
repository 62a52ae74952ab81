/*
 * Stand-in for the two functions of Windows' user32.dll that Mosaic calls to keep the
 * main window's layout (NativeApiUtil.GetWindowPlacement and SetWindowPlacement).
 * Mono has no user32; it loads this library as libuser32.dll.so. It keeps the placement
 * last set for each window and hands it back; before that, a zeroed placement with
 * showCmd normal.
 */
#include <stdint.h>
#include <string.h>

typedef struct { int32_t x, y; } POINT;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct {
    int32_t length;
    int32_t flags;
    int32_t showCmd;
    POINT ptMinPosition;
    POINT ptMaxPosition;
    RECT rcNormalPosition;
} WINDOWPLACEMENT;

#define SW_NORMAL 1
#define WINDOWS_MAX 64

static struct { void *win; WINDOWPLACEMENT placement; } Placements[WINDOWS_MAX];
static int PlacementsCount;

static int find_window(void *win)
{
    for (int i = 0; i < PlacementsCount; i++)
        if (Placements[i].win == win)
            return i;
    return -1;
}

int GetWindowPlacement(void *win, WINDOWPLACEMENT *placement)
{
    int i = find_window(win);
    if (i >= 0) {
        *placement = Placements[i].placement;
    } else {
        memset(placement, 0, sizeof(*placement));
        placement->length = sizeof(*placement);
        placement->showCmd = SW_NORMAL;
    }
    return 1;
}

int SetWindowPlacement(void *win, const WINDOWPLACEMENT *placement)
{
    int i = find_window(win);
    if (i < 0) {
        if (PlacementsCount >= WINDOWS_MAX)
            return 0;
        i = PlacementsCount++;
        Placements[i].win = win;
    }
    Placements[i].placement = *placement;
    return 1;
}
