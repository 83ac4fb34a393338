/* Stand-in for the handheld's native SYSLIB.DLL, which does not exist off the device.
 * It keeps one device's state in memory, as ../shared/device-stand-in.md describes, and is
 * built with gcc into a file named exactly SYSLIB.DLL beside the programs that use the library.
 * Actions it cannot do (reset, calibration, ActiveSync, control panel) write a line to stderr. */
#include <stdint.h>
#include <stdio.h>

typedef int32_t BOOL;
typedef uint16_t WCHAR;
#define TRUE 1
#define FALSE 0
#define MAX_PATH 260
#define WM_SYS_NOTIFY 0x80C6

/* Text: copy up to the first NUL or MAX_PATH units, always NUL-terminated. */
static void copy_text(WCHAR *to, const WCHAR *from)
{
    int i = 0;
    for (; i < MAX_PATH - 1 && from[i] != 0; i++)
        to[i] = from[i];
    to[i] = 0;
}

static int same_text(const WCHAR *a, const WCHAR *b)
{
    int i = 0;
    for (; i < MAX_PATH && a[i] == b[i]; i++)
        if (a[i] == 0)
            return 1;
    return i == MAX_PATH;
}

static BOOL give_text(WCHAR *to, const WCHAR *from)
{
    copy_text(to, from);
    return TRUE;
}

/* Power flags, off at start. */
static BOOL gps, rfid, vibrator, bluetooth, wlan;
#define POWER(NAME, FLAG) \
    BOOL SysGet##NAME##Power(BOOL *on) { *on = FLAG; return TRUE; } \
    BOOL SysSet##NAME##Power(BOOL on) { FLAG = on; return TRUE; }
POWER(GPS, gps)
POWER(RFID, rfid)
POWER(Vibrator, vibrator)
POWER(Bluetooth, bluetooth)
POWER(WLAN, wlan)

/* Stored values, reported back as they were set. */
#define STORED(NAME, TYPE, VAR, START) \
    static TYPE VAR = START; \
    BOOL SysGet##NAME(TYPE *value) { *value = VAR; return TRUE; } \
    BOOL SysSet##NAME(TYPE value) { VAR = value; return TRUE; }
STORED(TouchPanelState, BOOL, touch_panel, TRUE)
STORED(SIPState, BOOL, sip_shown, FALSE)
STORED(BacklightMode, uint8_t, backlight_mode, 0x02)
STORED(Backlight, uint8_t, backlight, 50)
STORED(BacklightTimer, uint32_t, backlight_timer, 0x1E)
STORED(KBDBacklight, uint8_t, kbd_backlight, 0x00)
STORED(KBDInputMode, uint8_t, kbd_input_mode, 0)

/* Power schemes: user idle, system idle and suspend times in seconds. */
#define SCHEME(NAME, START_USER, START_SYSTEM, START_SUSPEND) \
    static uint32_t NAME##_scheme[3] = { START_USER, START_SYSTEM, START_SUSPEND }; \
    BOOL SysGet##NAME##PowerScheme(uint32_t *user, uint32_t *system, uint32_t *suspend) \
    { *user = NAME##_scheme[0]; *system = NAME##_scheme[1]; *suspend = NAME##_scheme[2]; return TRUE; } \
    BOOL SysSet##NAME##PowerScheme(uint32_t user, uint32_t system, uint32_t suspend) \
    { NAME##_scheme[0] = user; NAME##_scheme[1] = system; NAME##_scheme[2] = suspend; return TRUE; }
SCHEME(AC, 300, 600, 0)
SCHEME(Battery, 60, 120, 300)

/* Readings: on AC line, main battery high and charging, backup battery high. */
BOOL SysGetACLineState(BOOL *on) { *on = TRUE; return TRUE; }
BOOL SysGetMainBatteryState(uint8_t *level, BOOL *charging) { *level = 0x01; *charging = TRUE; return TRUE; }
BOOL SysGetBackupBatteryState(uint8_t *level, BOOL *charging) { *level = 0x01; *charging = FALSE; return TRUE; }

/* Keypad: a lock flag per virtual key; key 0 sets them all. */
static BOOL key_locked[256];

BOOL SysGetKeypadState(uint32_t vk, BOOL *locked)
{
    if (vk > 255)
        return FALSE;
    *locked = key_locked[vk];
    return TRUE;
}

BOOL SysSetKeypadState(uint32_t vk, BOOL locked)
{
    if (vk > 255)
        return FALSE;
    for (int i = 0; i < 256; i++)
        if (vk == 0 || (uint32_t)i == vk)
            key_locked[i] = locked;
    return TRUE;
}

/* Function keys F1..F4 (0x70..0x73): program, parameters, enabled flag. */
static struct fx_key { WCHAR file[MAX_PATH], params[MAX_PATH]; BOOL disabled; } fx_keys[4];

static struct fx_key *fx_key(uint32_t vk)
{
    return vk >= 0x70 && vk <= 0x73 ? &fx_keys[vk - 0x70] : NULL;
}

BOOL SysGetFxKeyPrograms(uint32_t vk, WCHAR *file, WCHAR *params)
{
    struct fx_key *key = fx_key(vk);
    if (!key || key->file[0] == 0)
        return FALSE;
    copy_text(file, key->file);
    copy_text(params, key->params);
    return TRUE;
}

BOOL SysSetFxKeyPrograms(uint32_t vk, const WCHAR *file, const WCHAR *params)
{
    struct fx_key *key = fx_key(vk);
    if (!key)
        return FALSE;
    copy_text(key->file, file);
    copy_text(key->params, params);
    return TRUE;
}

BOOL SysGetFxKeyState(uint32_t vk, BOOL *enabled)
{
    struct fx_key *key = fx_key(vk);
    if (!key)
        return FALSE;
    *enabled = !key->disabled;
    return TRUE;
}

BOOL SysSetFxKeyState(uint32_t vk, BOOL enabled)
{
    struct fx_key *key = fx_key(vk);
    if (!key)
        return FALSE;
    key->disabled = !enabled;
    return TRUE;
}

/* Preload programs: slots 0..9 by priority. */
static WCHAR preload[10][MAX_PATH];

BOOL SysSetPreloadProgram(int32_t priority, const WCHAR *file)
{
    if (priority < 0 || priority > 9 || file[0] == 0)
        return FALSE;
    copy_text(preload[priority], file);
    return TRUE;
}

BOOL SysGetPreloadProgram(int32_t priority, WCHAR *file)
{
    if (priority < 0 || priority > 9 || preload[priority][0] == 0)
        return FALSE;
    return give_text(file, preload[priority]);
}

int32_t SysGetPreloadNumbers(void)
{
    int32_t count = 0;
    for (int i = 0; i < 10; i++)
        count += preload[i][0] != 0;
    return count;
}

BOOL SysRemovePreloadProgram(void)
{
    for (int i = 0; i < 10; i++)
        preload[i][0] = 0;
    return TRUE;
}

/* Actions the stand-in cannot do: named on stderr. */
BOOL SysWarmReset(void) { fprintf(stderr, "SYSLIB stand-in: warm reset\n"); return TRUE; }
BOOL SysStylusCalibration(void) { fprintf(stderr, "SYSLIB stand-in: stylus calibration\n"); return TRUE; }
BOOL SysStartActiveSync(void) { fprintf(stderr, "SYSLIB stand-in: start ActiveSync\n"); return TRUE; }

BOOL SysLaunchCPLProgram(uint8_t applet)
{
    if (applet > 0x10)
        return FALSE;
    fprintf(stderr, "SYSLIB stand-in: launch control panel applet %u\n", applet);
    return TRUE;
}

/* Identity and radio addresses. */
BOOL SysGetModelName(WCHAR *text) { return give_text(text, u"SYSLIB stand-in"); }
BOOL SysGetSerialNumber(WCHAR *text) { return give_text(text, u"STANDIN-0001"); }
BOOL SysGetFirmwareVersion(WCHAR *text) { return give_text(text, u"0.0-stand-in"); }
BOOL SysGetLibraryVersion(WCHAR *text) { return give_text(text, u"0.0-stand-in"); }
BOOL SysGetBluetoothPHYAddress(WCHAR *text) { return bluetooth && give_text(text, u"02:00:00:00:00:01"); }
BOOL SysGetWLANPHYAddress(WCHAR *text) { return wlan && give_text(text, u"02:00:00:00:00:02"); }

/* Windows that the Microsoft.WindowsCE.Forms stand-in registers: text and window procedure. */
typedef void (*WNDPROC)(int32_t msg);
static struct { WNDPROC proc; WCHAR text[MAX_PATH]; } windows[32];
static int window_count;

/* The one export that is not the device's: MessageWindow.Text hands its text and callback here. */
void StandInSetWindowText(WNDPROC proc, const WCHAR *text)
{
    int i = 0;
    while (i < window_count && windows[i].proc != proc)
        i++;
    if (i == (int)(sizeof windows / sizeof windows[0]))
        return;
    if (i == window_count)
        window_count++;
    windows[i].proc = proc;
    copy_text(windows[i].text, text);
}

/* GPRS: the last event, and the name of the connection that is up. */
enum { OPEN_PORT = 0xAA00, AUTHENTICATED, CONNECTED, DISCONNECTED, CONNECT_FAILED };
static int32_t last_event;
static WCHAR connected[MAX_PATH];

static void notify(int32_t event)
{
    last_event = event;
    for (int i = window_count - 1; i >= 0; i--)
        if (same_text(windows[i].text, u"SysEventWnd")) {
            windows[i].proc(WM_SYS_NOTIFY);
            return;
        }
}

BOOL SysGPRSDialUp(const WCHAR *name)
{
    if (name[0] == 0) {
        notify(CONNECT_FAILED);
        return FALSE;
    }
    notify(OPEN_PORT);
    notify(AUTHENTICATED);
    copy_text(connected, name);
    notify(CONNECTED);
    return TRUE;
}

BOOL SysGPRSHangUp(const WCHAR *name)
{
    if (connected[0] == 0 || !same_text(connected, name))
        return FALSE;
    connected[0] = 0;
    notify(DISCONNECTED);
    return TRUE;
}

BOOL SysGetLastNotifyEvent(int32_t *event)
{
    *event = last_event;
    return TRUE;
}
