/*
 * Stand-in for gdi32's AddFontMemResourceEx, a Windows call that Mono's libgdiplus does not
 * have. MsFonts calls it before it loads the same font into a PrivateFontCollection; here it
 * only reports the fonts in the data, as the Windows call does, and registers nothing.
 * Built to libgdi32.so by Dorlalix.UserControls.csproj and mapped for that assembly alone by
 * Dorlalix.UserControls.dll.config.
 */
#include <stddef.h>
#include <stdint.h>

void *AddFontMemResourceEx(const void *pbFont, uint32_t cbFont, void *pdv, uint32_t *pcFonts)
{
    static uintptr_t lastHandle;
    const unsigned char *data = pbFont;

    (void)pdv;
    if (data == NULL || cbFont == 0)
    {
        *pcFonts = 0;
        return NULL;
    }
    /* A TrueType collection ('ttcf') holds its font count in bytes 8 to 11, big-endian. */
    if (cbFont >= 12 && data[0] == 't' && data[1] == 't' && data[2] == 'c' && data[3] == 'f')
        *pcFonts = ((uint32_t)data[8] << 24) | ((uint32_t)data[9] << 16) | ((uint32_t)data[10] << 8) | data[11];
    else
        *pcFonts = 1;
    return (void *)++lastHandle;
}
