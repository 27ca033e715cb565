/*
 * STAND-IN for the vendor's UIM_RS232.dll, the driver of UIM motors on a serial port (a device,
 * not here). Built as libUIM_RS232.so, which Mono loads for DllImport("UIM_RS232.dll"). It keeps
 * the state of two motors, at sites 5 and 6: Init opens the port under a comm id equal to the port
 * number, the motion and configuration calls store per site and GET calls read back. SFBK reports
 * sensor 1 while the position is 0 and sensor 2 while the motor is enabled; SET_POS reports the
 * stop (STP) to the notify callback once the position is stored.
 */
#include <stdint.h>
#include <string.h>

#define SITE_COUNT 256
#define MSG_SUBTYPE_FBK_STP 168

typedef struct {
    uint8_t bANE, bCHS, bQEI, bQEM, bCM, bAM, bDM, bSTLIE, bORGIE, bSTPIE, bP4IE, bS3IE, bS2IE, bS1IE;
} MCFGInfo;

typedef struct {
    uint32_t nD1, nD2, nD3, nAnalog;
    float fAnalogV;
} SFBKInfo;

typedef struct {
    uint8_t type;
    uint8_t subType;
    uint16_t nStation;
    struct { int32_t nType; int32_t lVal; } stpData;
} SensorMSG;

typedef struct {
    int enabled;
    int64_t spd, stp, pos, qec;
    MCFGInfo mcfg;
} Site;

static int sites[] = { 5, 6 };
static Site site_state[SITE_COUNT];
static int comm_open = 0;
static int comm_open_id = -1;
static void (*notify)(void *) = 0;

static Site *site(int comm_id, int addr)
{
    if (!comm_open || comm_id != comm_open_id || (addr != sites[0] && addr != sites[1]))
        return 0;
    return &site_state[addr];
}

int UIM_RS232Init(int *comm_id, int port, int baud)
{
    (void)baud;
    memset(site_state, 0, sizeof site_state);
    comm_open = 1;
    *comm_id = comm_open_id = port;
    return 1;
}

void UIM_RS232Exit(void) { comm_open = 0; }

int UIM_HandShake(int comm_id) { return comm_open && comm_id == comm_open_id; }

void UIM_SetSensorNotify_CallBack(int comm_id, void (*func)(void *)) { (void)comm_id; notify = func; }

int UIM_ADR(int comm_id, int addr)
{
    return site(comm_id, addr) != 0;
}

int UIM_ENA(int comm_id, int addr, int check_ack)
{
    Site *s = site(comm_id, addr);
    (void)check_ack;
    if (!s)
        return 0;
    s->enabled = 1;
    return 1;
}

int UIM_OFF(int comm_id, int addr, int check_ack)
{
    Site *s = site(comm_id, addr);
    (void)check_ack;
    if (!s)
        return 0;
    s->enabled = 0;
    return 1;
}

int UIM_ORG(int comm_id, int org, int addr, int check_ack)
{
    Site *s = site(comm_id, addr);
    (void)check_ack;
    if (!s)
        return 0;
    s->pos = org;
    return 1;
}

#define SET_GET(NAME, FIELD) \
    int UIM_SET_##NAME(int comm_id, int64_t val, int addr, int check_ack) \
    { Site *s = site(comm_id, addr); (void)check_ack; if (!s) return 0; s->FIELD = val; return 1; } \
    int UIM_GET_##NAME(int comm_id, int64_t *val, int addr) \
    { Site *s = site(comm_id, addr); if (!s) return 0; *val = s->FIELD; return 1; }

SET_GET(SPD, spd)
SET_GET(STP, stp)
SET_GET(QEC, qec)

int UIM_SET_POS(int comm_id, int64_t val, int addr, int check_ack)
{
    Site *s = site(comm_id, addr);
    SensorMSG msg;
    (void)check_ack;
    if (!s)
        return 0;
    s->pos = val;
    if (notify) {
        memset(&msg, 0, sizeof msg);
        msg.subType = MSG_SUBTYPE_FBK_STP;
        msg.nStation = (uint16_t)addr;
        notify(&msg);
    }
    return 1;
}

int UIM_GET_POS(int comm_id, int64_t *val, int addr)
{
    Site *s = site(comm_id, addr);
    if (!s)
        return 0;
    *val = s->pos;
    return 1;
}

int UIM_GetMCFGInfo(int comm_id, MCFGInfo *info, int addr)
{
    Site *s = site(comm_id, addr);
    if (!s)
        return 0;
    *info = s->mcfg;
    return 1;
}

int UIM_SetMCFGInfo(int comm_id, MCFGInfo *info, int addr, int check_ack)
{
    Site *s = site(comm_id, addr);
    (void)check_ack;
    if (!s)
        return 0;
    s->mcfg = *info;
    return 1;
}

int UIM_GREG(int comm_id, int *site_num, int **site_list)
{
    if (!comm_open || comm_id != comm_open_id)
        return 0;
    *site_num = 2;
    *site_list = sites;
    return 1;
}

int UIM_SFBK(int comm_id, SFBKInfo *info, int addr)
{
    Site *s = site(comm_id, addr);
    if (!s)
        return 0;
    memset(info, 0, sizeof *info);
    info->nD1 = s->pos == 0;
    info->nD2 = s->enabled != 0;
    return 1;
}
