/*
 * Stand-in for the Windows entry points that the launcher's MJWin32 declares (user32, gdi32,
 * kernel32), for running it under Mono on Linux, where those DLLs do not exist. The build copies
 * this one library under the names Mono looks for: libuser32.dll.so, libgdi32.dll.so and
 * libkernel32.dll.so.
 *
 * Each call does what Windows would do where it can here, else succeeds with nothing to do. A
 * device context is a handle to its own state, so the three copies share none. There are no
 * foreign windows: FindWindowEx finds none and GetWindowRect gives an empty rectangle.
 *
 * UpdateLayeredWindow stands for the screen's compositor: when LAYERED_WINDOW_PNG names a file,
 * the bitmap selected into the source DC (under Mono a libgdiplus image) is saved there as PNG.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { void *selected; } dc_t;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } clsid_t;
typedef struct { int32_t left, top, right, bottom; } rect_t;

static dc_t screen_dc;

static void *gdiplus(const char *name)
{
    void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return lib ? dlsym(lib, name) : NULL;
}

void *GetDC(void *hwnd) { return &screen_dc; }
int ReleaseDC(void *hwnd, void *hdc) { return 1; }

void *CreateCompatibleDC(void *hdc) { return calloc(1, sizeof(dc_t)); }

int DeleteDC(void *hdc)
{
    if (hdc == NULL || hdc == &screen_dc)
        return 0;
    free(hdc);
    return 1;
}

void *SelectObject(void *hdc, void *obj)
{
    dc_t *dc = hdc;
    void *old;
    if (dc == NULL)
        return NULL;
    old = dc->selected;
    dc->selected = obj;
    return old;
}

/* The bitmap handle is a libgdiplus image made for the caller; deleting it frees that image. */
int DeleteObject(void *obj)
{
    int (*dispose)(void *) = (int (*)(void *))gdiplus("GdipDisposeImage");
    if (obj == NULL)
        return 0;
    if (dispose)
        dispose(obj);
    return 1;
}

int UpdateLayeredWindow(void *hwnd, void *hdcDst, void *pptDst, void *psize, void *hdcSrc,
                        void *pptSrc, int32_t crKey, void *pblend, int32_t flags)
{
    static const clsid_t png = { 0x557cf406, 0x1a04, 0x11d3, { 0x9a, 0x73, 0x00, 0x00, 0xf8, 0x1e, 0xf3, 0x2e } };
    int (*save)(void *, const uint16_t *, const clsid_t *, void *) =
        (int (*)(void *, const uint16_t *, const clsid_t *, void *))gdiplus("GdipSaveImageToFile");
    const char *file = getenv("LAYERED_WINDOW_PNG");
    dc_t *src = hdcSrc;
    char temp[4096];
    uint16_t name[4096];
    size_t i;

    if (file == NULL || src == NULL || src->selected == NULL || save == NULL)
        return 1;
    /* Written beside the file and renamed over it, so a reader never sees half a picture.
       libgdiplus takes UTF-16 file names; a byte per character covers the paths used here. */
    snprintf(temp, sizeof temp, "%s.part", file);
    for (i = 0; temp[i] != '\0'; i++)
        name[i] = (unsigned char)temp[i];
    name[i] = 0;
    return save(src->selected, name, &png, NULL) == 0 && rename(temp, file) == 0;
}

int SetWindowPos(void *hwnd, void *after, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags) { return 1; }
void *FindWindowEx(void *parent, void *after, const char *cls, const char *title) { return NULL; }
intptr_t SendMessage(void *hwnd, uint32_t msg, int32_t wparam, uint32_t lparam) { return 0; }
int32_t GetWindowLong(void *hwnd, int32_t index) { return 0; }

int GetWindowRect(void *hwnd, rect_t *rect)
{
    memset(rect, 0, sizeof(*rect));
    return 1;
}

int SetCurrentDirectory(const char *path) { return chdir(path) == 0; }
