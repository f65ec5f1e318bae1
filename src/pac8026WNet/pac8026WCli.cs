/*
 * Declares native entry points in pac_i8026W.dll and two byte-buffer-to-string helpers. Every
 * native call takes the module's slot number first. The calls fall into groups: raw EEPROM word
 * access, analog-input gain/offset and calibration dates, the matching analog-output set, and a
 * save mark. The managed types declared here set how each argument is marshalled, so they must
 * keep matching the native signatures.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace pac8026WNet
{
    public class pac8026WCli
    {
        /// <summary>
        /// The EEPROM calls address a word by block and addr, and it is stored and returned as an
        /// unsigned 16-bit ushort.
        /// </summary>
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_EEP_26Init")]
        public static extern void pac_EEP_26Init(int slot);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_EEP_26WriteWord")]
        public static extern int pac_EEP_26WriteWord(int slot, int block, int addr, ushort Value);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_EEP_26ReadWord")]
        public static extern ushort pac_EEP_26ReadWord(int slot, int block, int addr);

        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_SetRefGain")]
        public static extern short pac_i8026W_SetRefGain(int slot, short typeCode, ushort refGain);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_WriteAIGainOffset")]
        public static extern short pac_i8026W_WriteAIGainOffset(int slot, int ch, int Gain, ushort GainValue, short OffsetValue);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_Set_AVGCnt")]
        public static extern void pac_i8026W_Set_AVGCnt(int slot, ushort cnt);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_ADHex")]
        public static extern short pac_i8026W_ADHex(int slot, int chIndex, short gain);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_SaveAIDefaultSetting")]
        public static extern short pac_i8026W_SaveAIDefaultSetting(int slot, int ch, int Gain, ushort GainValue, short OffsetValue);
        /// <summary>
        /// The ref parameters are passed by reference, so the native code writes the stored gain
        /// and offset into the caller's variables. Those variables must exist before the call.
        /// </summary>
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_LoadAIDefaultSetting")]
        public static extern short pac_i8026W_LoadAIDefaultSetting(int slot, int ch, int Gain, ref ushort GainValue, ref short OffsetValue);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_RecoverAIDefaultSetting")]
        public static extern short pac_i8026W_RecoverAIDefaultSetting(int slot);

        /// <summary>
        /// The date calls take year, month and day as separate 16-bit values. The load variants
        /// return them through ref parameters, and the channel and gain select which record is
        /// read.
        /// </summary>
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AI_SaveUserDate")]
        public static extern void pac_i8026W_AI_SaveUserDate( int slot, int ch, short gain, short year, short month, short day);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AI_LoadUserDate")]
        public static extern void pac_i8026W_AI_LoadUserDate(int slot, int ch, short gain,
                ref short year, ref short month, ref short day);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AI_SaveDefaultDate")]
        public static extern void pac_i8026W_AI_SaveDefaultDate(int slot, int ch, short gain,short year, short month, short day);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AI_LoadDefaultDate")]
        public static extern void pac_i8026W_AI_LoadDefaultDate( int slot, int ch, short gain, ref short year, ref short month, ref short day);

        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AO_ChGain")]
        public static extern void pac_i8026W_AO_ChGain(int slot, int chIndex, short gain);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_DA")]
        public static extern short pac_i8026W_DA(int slot, int chIndex, short gain, short hexData);
        /// <summary>
        /// The gain value is declared as short here, but the AO load variant returns it as ushort.
        /// Moving a loaded value above 32767 into this call needs a cast, and the cast makes it
        /// negative; for example, 40000 becomes -25536.
        /// </summary>
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_WriteAO_GainOffset")]
        public static extern short pac_i8026W_WriteAO_GainOffset(int slot, int chIndex, short gain, short GainValue, short OffsetValue);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_SaveAO_DefaultGainOffset")]
        public static extern short pac_i8026W_SaveAO_DefaultGainOffset(int slot, int chIndex, short gain, short gainValue, short offsetValue);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_LoadAO_DefaultGainOffset")]
        public static extern void pac_i8026W_LoadAO_DefaultGainOffset(int slot, int chIndex, short gain, ref ushort gainValue, ref short offsetValue);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_RecoverAODefaultSetting")]
        public static extern short pac_i8026W_RecoverAODefaultSetting(int slot);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AO_SaveUserDate")]
        public static extern void pac_i8026W_AO_SaveUserDate(int slot, int ch, short gain, short year, short month, short day);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AO_LoadUserDate")]
        public static extern void pac_i8026W_AO_LoadUserDate(int slot, int ch, short gain, 
                ref short year, ref short month, ref short day);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AO_SaveDefaultDate")]
        public static extern void pac_i8026W_AO_SaveDefaultDate(int slot, int ch, short gain, short year, short month, short day);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_AO_LoadDefaultDate")]
        public static extern void pac_i8026W_AO_LoadDefaultDate(int slot, int ch, short gain, ref short year, ref short month, ref short day);

        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_SaveMark")]
        public static extern void pac_i8026W_SaveMark(int slot);
        [DllImport("pac_i8026W.dll", EntryPoint = "pac_i8026W_HasSaveMark")]
        public static extern int pac_i8026W_HasSaveMark(int slot);

        /// <summary>
        /// Re-encodes ASCII bytes to UTF-16 and then decodes them. For example, {0x41,0x42} becomes
        /// {0x41,0,0x42,0} and then "AB". Bytes above 0x7F do not survive the ASCII step and come
        /// out as '?'.
        /// </summary>
        private static string AscArr2Str(byte[] b)
        {
            byte[] converted = Encoding.Convert(Encoding.ASCII, Encoding.Unicode, b);
            return Encoding.Unicode.GetString(converted, 0, converted.Length);
        }
        /// <summary>
        /// Reads the buffer as UTF-16 little-endian pairs, so {0x41,0x00,0x42,0x00} gives "AB".
        /// Trailing zero pairs stay in the string as '\0' characters, and a leftover odd byte
        /// becomes a replacement character. A null buffer fails on buffer.Length.
        /// </summary>
        public static string Arr2Str(byte[] buffer)
        {
            return new UnicodeEncoding().GetString(buffer, 0, buffer.Length);
        }
    }
}
