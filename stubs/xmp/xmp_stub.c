/* Stand-in for the native video/music player library behind TransForm's xmp_* calls: it keeps each player's state and calls back, but decodes and renders nothing. */
/*
 * A player is opened on a URL by xmp_play. Its position (seconds) then advances with the
 * clock until paused or the end is reached; the stand-in cannot read the media, so every
 * URL lasts XMP_STUB_DURATION seconds (environment, default 300). An empty URL cannot play.
 * The callback gets the player and one of the XMP_STATE_* values below.
 */
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define XMP_STATE_OPENING 0
#define XMP_STATE_OPENED 1
#define XMP_STATE_END 2
#define XMP_STATE_ERROR 3

typedef void (*xmp_callback)(void *arg, int state);

typedef struct
{
    char *url;
    int opened;
    int paused;
    int ended;
    int muted;
    int volume;
    int display_off;
    int duration;
    double base; /* position at t0 */
    double t0;
    int preset_start;
    int preset_volume;
    int preset_display_off;
    xmp_callback cb;
} xmp_player;

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static void fire(xmp_player *p, int state)
{
    if (p->cb)
        p->cb(p, state);
}

static double position(xmp_player *p)
{
    double pos;
    if (!p->opened)
        return 0;
    pos = p->base + ((p->paused || p->ended) ? 0 : now() - p->t0);
    if (pos >= p->duration)
    {
        pos = p->duration;
        if (!p->ended)
        {
            p->ended = 1;
            p->base = pos;
            fire(p, XMP_STATE_END);
        }
    }
    return pos;
}

void *xmp_player_create(void)
{
    xmp_player *p = calloc(1, sizeof(xmp_player));
    if (p)
    {
        p->volume = 50;
        p->preset_volume = -1;
    }
    return p;
}

int xmp_set_callback(xmp_player *p, xmp_callback cb)
{
    if (!p)
        return -1;
    p->cb = cb;
    return 0;
}

int xmp_preset_start_time(xmp_player *p, int seconds)
{
    if (!p)
        return -1;
    p->preset_start = seconds < 0 ? 0 : seconds;
    return 0;
}

int xmp_preset_startup_volume(xmp_player *p, int volume)
{
    if (!p)
        return -1;
    p->preset_volume = volume < 0 ? 0 : volume > 100 ? 100 : volume;
    return 0;
}

int xmp_preset_disable_display(xmp_player *p, int disable)
{
    if (!p)
        return -1;
    p->preset_display_off = disable != 0;
    return 0;
}

/* Opens url (a zero-terminated UTF-8 string) and starts playing it; the presets apply to this play only. */
int xmp_play(xmp_player *p, const char *url)
{
    const char *env;
    if (!p)
        return -1;
    free(p->url);
    p->url = NULL;
    p->opened = p->paused = p->ended = 0;
    fire(p, XMP_STATE_OPENING);
    if (!url || !*url)
    {
        fire(p, XMP_STATE_ERROR);
        return -1;
    }
    p->url = strdup(url);
    env = getenv("XMP_STUB_DURATION");
    p->duration = env && atoi(env) > 0 ? atoi(env) : 300;
    p->base = p->preset_start < p->duration ? p->preset_start : 0;
    p->t0 = now();
    if (p->preset_volume >= 0)
        p->volume = p->preset_volume;
    p->display_off = p->preset_display_off;
    p->preset_start = 0;
    p->preset_volume = -1;
    p->preset_display_off = 0;
    p->opened = 1;
    fire(p, XMP_STATE_OPENED);
    return 0;
}

/* pause 1 pauses, 0 plays on; playing on after the end starts again from 0. */
int xmp_toggle_pause(xmp_player *p, int pause)
{
    if (!p || !p->opened)
        return -1;
    if (pause)
    {
        if (!p->paused)
        {
            p->base = position(p);
            p->paused = 1;
        }
    }
    else if (p->ended)
    {
        p->base = 0;
        p->ended = p->paused = 0;
        p->t0 = now();
        fire(p, XMP_STATE_OPENED);
    }
    else if (p->paused)
    {
        p->paused = 0;
        p->t0 = now();
    }
    return 0;
}

int xmp_toggle_mute(xmp_player *p, int mute)
{
    if (!p)
        return -1;
    p->muted = mute != 0;
    return 0;
}

/* The set volume (0..100), also while muted. */
int xmp_volume_get(xmp_player *p)
{
    return p ? p->volume : -1;
}

int xmp_volume_set(xmp_player *p, int volume)
{
    if (!p)
        return -1;
    p->volume = volume < 0 ? 0 : volume > 100 ? 100 : volume;
    return 0;
}

int xmp_position_get(xmp_player *p)
{
    return p ? (int)position(p) : -1;
}

int xmp_position_set(xmp_player *p, int seconds)
{
    if (!p || !p->opened)
        return -1;
    p->base = seconds < 0 ? 0 : seconds > p->duration ? p->duration : seconds;
    p->ended = 0;
    p->t0 = now();
    position(p);
    return 0;
}

int xmp_duration_get(xmp_player *p)
{
    return p && p->opened ? p->duration : 0;
}
