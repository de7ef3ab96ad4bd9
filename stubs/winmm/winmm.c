/*
 * A stand-in for winmm.dll's MCI, built as libwinmm.so: it plays the optical drive's tray.
 * "set cdaudio door open" and "set cdaudio door closed", in any letter case, write the door's
 * new state to the file that CDAUDIO_DOOR names (to standard error when it is unset) and
 * return TRUE; any other command changes nothing and returns FALSE.
 */
#include <stdio.h>
#include <stdlib.h>
#include <strings.h>

static int set_door(const char *state)
{
    const char *path = getenv("CDAUDIO_DOOR");
    FILE *out = path != NULL ? fopen(path, "w") : stderr;

    if (out == NULL)
    {
        return 0;
    }

    fprintf(out, "%s\n", state);
    if (out != stderr)
    {
        fclose(out);
    }

    return 1;
}

int mciExecute(const char *command)
{
    if (strcasecmp(command, "set cdaudio door open") == 0)
    {
        return set_door("open");
    }

    if (strcasecmp(command, "set cdaudio door closed") == 0)
    {
        return set_door("closed");
    }

    return 0;
}
