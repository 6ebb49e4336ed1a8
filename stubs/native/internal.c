/* Stands in for the hosting app's native side, which SDK.cs reaches through
   [DllImport("__Internal")]: each function prints the string it gets and keeps it, for the host
   to read back with _LastPressed. */
#include <stdio.h>
#include <string.h>

static char last[256];

static void press(const char *button, const char *str)
{
    snprintf(last, sizeof last, "%s: %s", button, str);
    printf("%s\n", last);
    fflush(stdout);
}

void _PressButton0(const char *str)
{
    press("_PressButton0", str);
}

void _PressButton1(const char *str)
{
    press("_PressButton1", str);
}

const char *_LastPressed(void)
{
    return last;
}
