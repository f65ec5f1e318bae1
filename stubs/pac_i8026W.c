/* Stand-in for pac_i8026W.dll, the I-8026W module's native driver: one module per slot 0 to 7, kept in memory. */
typedef struct { unsigned short gain, dgain; short off, doff, date[2][3]; } Cal;
typedef struct { int ready, mark, out[2]; short range[2]; unsigned short eep[8][256], ref[4], avg; Cal ai[16][4], ao[2][4]; } Module;
static Module mods[8];

static Module *at(int slot)
{
    int i, g;
    Module *m = slot < 0 || slot > 7 ? 0 : &mods[slot];
    if (m && !m->ready)
        for (m->ready = 1, g = 0; g < 4; g++)
            for (m->ref[g] = 10000, i = 0; i < 18; i++) {
                Cal *c = i < 16 ? &m->ai[i][g] : &m->ao[i - 16][g];
                c->gain = c->dgain = 10000;
            }
    return m;
}
static Cal *cal(int slot, int ai, int ch, int gain)
{
    Module *m = at(slot);
    if (!m || gain < 0 || gain > 3 || ch < 0 || ch >= (ai ? 16 : 2)) return 0;
    return ai ? &m->ai[ch][gain] : &m->ao[ch][gain];
}
static unsigned short *word(int slot, int block, int addr)
{
    Module *m = at(slot);
    return !m || block < 0 || block > 7 || addr < 0 || addr > 255 ? 0 : &m->eep[block][addr];
}

void pac_EEP_26Init(int slot) { at(slot); }
int pac_EEP_26WriteWord(int slot, int block, int addr, unsigned short value)
{
    unsigned short *w = word(slot, block, addr);
    return w ? (*w = value, 0) : -1;
}
unsigned short pac_EEP_26ReadWord(int slot, int block, int addr)
{
    unsigned short *w = word(slot, block, addr);
    return w ? *w : (unsigned short)-1;
}

short pac_i8026W_SetRefGain(int slot, short typeCode, unsigned short refGain)
{
    Module *m = at(slot);
    return m && typeCode >= 0 && typeCode < 4 ? (m->ref[typeCode] = refGain, 0) : -1;
}
void pac_i8026W_Set_AVGCnt(int slot, unsigned short cnt) { if (at(slot)) mods[slot].avg = cnt; }

#define SET(name, ai, G, V, g, o) short name(int slot, int ch, G gain, V gainValue, short offsetValue) \
    { Cal *c = cal(slot, ai, ch, gain); return c ? (c->g = gainValue, c->o = offsetValue, 0) : -1; }
SET(pac_i8026W_WriteAIGainOffset, 1, int, unsigned short, gain, off)
SET(pac_i8026W_SaveAIDefaultSetting, 1, int, unsigned short, dgain, doff)
SET(pac_i8026W_WriteAO_GainOffset, 0, short, short, gain, off)
SET(pac_i8026W_SaveAO_DefaultGainOffset, 0, short, short, dgain, doff)
static short load(Cal *c, unsigned short *gainValue, short *offsetValue)
{
    return c ? (*gainValue = c->dgain, *offsetValue = c->doff, 0) : -1;
}
short pac_i8026W_LoadAIDefaultSetting(int slot, int ch, int gain, unsigned short *gainValue, short *offsetValue)
    { return load(cal(slot, 1, ch, gain), gainValue, offsetValue); }
void pac_i8026W_LoadAO_DefaultGainOffset(int slot, int ch, short gain, unsigned short *gainValue, short *offsetValue)
    { load(cal(slot, 0, ch, gain), gainValue, offsetValue); }

static short recover(int slot, int ai)
{
    int i;
    Cal *c;
    if (!at(slot)) return -1;
    for (i = 0; i < (ai ? 64 : 8); i++)
        c = cal(slot, ai, i / 4, i % 4), c->gain = c->dgain, c->off = c->doff;
    return 0;
}
short pac_i8026W_RecoverAIDefaultSetting(int slot) { return recover(slot, 1); }
short pac_i8026W_RecoverAODefaultSetting(int slot) { return recover(slot, 0); }

#define DATES(io, ai, which, n) \
void pac_i8026W_##io##_Save##which##Date(int slot, int ch, short gain, short year, short month, short day) \
    { Cal *c = cal(slot, ai, ch, gain); if (c) c->date[n][0] = year, c->date[n][1] = month, c->date[n][2] = day; } \
void pac_i8026W_##io##_Load##which##Date(int slot, int ch, short gain, short *year, short *month, short *day) \
    { Cal *c = cal(slot, ai, ch, gain); if (c) *year = c->date[n][0], *month = c->date[n][1], *day = c->date[n][2]; }
DATES(AI, 1, User, 0)
DATES(AI, 1, Default, 1)
DATES(AO, 0, User, 0)
DATES(AO, 0, Default, 1)

void pac_i8026W_AO_ChGain(int slot, int ch, short gain) { if (cal(slot, 0, ch, gain)) mods[slot].range[ch] = gain; }
short pac_i8026W_DA(int slot, int ch, short gain, short hexData)
{
    Cal *c = cal(slot, 0, ch, gain);
    return c ? (mods[slot].out[ch] = (long)hexData * c->gain / mods[slot].ref[gain] + c->off, 0) : -1;
}
short pac_i8026W_ADHex(int slot, int ch, short gain)
{
    Cal *c = cal(slot, 1, ch, gain);
    return c ? (long)mods[slot].out[ch % 2] * c->gain / mods[slot].ref[gain] + c->off : -1;
}

void pac_i8026W_SaveMark(int slot) { if (at(slot)) mods[slot].mark = 1; }
int pac_i8026W_HasSaveMark(int slot) { return at(slot) ? mods[slot].mark : -1; }
