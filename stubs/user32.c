/* Stand-in for Windows' User32.dll, built as libUser32.so: there is no Windows desktop here.
   SystemParametersInfoA, the ANSI entry point that SystemParametersNative binds, takes
   SPI_SETDESKWALLPAPER (20) with a file that can be read, prints a line naming it and returns
   TRUE; another action or a file that cannot be read is refused (FALSE), as the desktop would. */
#include <stdio.h>

int SystemParametersInfoA(unsigned int uiAction, unsigned int uiParam, const char *pvParam, unsigned int fWinIni)
{
    FILE *file;

    if (uiAction != 20 || pvParam == NULL || (file = fopen(pvParam, "rb")) == NULL)
    {
        return 0;
    }

    fclose(file);
    printf("Desktop wallpaper set to %s\n", pvParam);
    fflush(stdout);
    return 1;
}
