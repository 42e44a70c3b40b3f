/*
 * Holds a table of text values packed into one byte array and hands each value out through a
 * numbered accessor, decoding it only the first time it is asked for. The first use of the type
 * runs the static constructor, which turns the whole array into plain UTF-8 bytes in place with a
 * position-based XOR. After that, each accessor passes three numbers to Decode: its cache slot, a
 * byte offset and a byte length. Decode turns that slice into a string and stores it in
 * StringCache, so later calls return the stored instance. The two static arrays are the only
 * state, and every accessor shares them.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace App.Resources
{
    /// <summary>
    /// Every member is static, so callers reach values through the type name. The only state is the
    /// two static arrays, which are shared by all callers in the process.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// The constructor rewrites this array in place, so by the time any code can read it, it
        /// holds decoded bytes rather than the literal values written here. The accessors' offset
        /// and length pairs run back to back through it. Each slice starts where the previous one
        /// ends, so inserting, removing or resizing one entry shifts the offset of every later
        /// accessor. Because the field is internal and mutable, any other code in the assembly that
        /// writes into it changes what later first-time decodes return.
        /// </summary>
        internal static byte[] EncodedData = { 230,202,219,221,142,224,220,200,204,198,196,197,195,193,197,208,214,207,150,223,209,239,206,216,212,214,194,212,216,212,209,198,230,228,233,237,226,224,237,233,207,234,228,232,194,226,242,236,249,254,235,202,219,211,217,222,198,179,186,177,208,197,219,216,202,185,141,142,135,156,152,159,155,181,129,141,147,130,167,141,155,149,159,156,187,137,153,147,134,211,167,185,179,165,177,213,130,162,190,172,238,242,236,234,138,136,133,152,153,146,151,128,136,136,255,249,159,145,152,253,153,182,169,129,183,163,188,245,23,11,15,82,30,82,112,113,89,18,93,6,6,102,106,97,26,19,110,88,82,74,89,115,83,94,85,17,11,23,19,78,56,118,47,41,65,93,44,91,99,111,117,100,72,102,105,96,58,38,56,62,101,44,97,58,59,64,127,119,98,96,117,103,15,55,37,
        0,13,29,3,30,13,5,20,61,49,14,10,1,21,12,11,37,61,10,14,15,23,29,4,39,19,5,7,28,37,37,20,29,38,42,33,40,49,31,16,36,52,52,43,43,59,55,49,35,59,
        3,0,1,19,35,32,34,3,36,49,25,195,204,192,221,250,199,201,192,199,240,217,210,210,194,201,240,201,222,203,245,215,216,212,201,230,219,213,220,211,135,132,155,186,240,184,244,108,13,32,
        236,231,234,239,244,255,198,193,204,213,206,193,204,223,219,201,220,189,232,160,236,184,236,165,232,196,144,218,148,149,223,145,195,153,210,157,207,157,213,153,197,210,153,141,144,146,155,220,134,193,142,217,129,151,148,159,207,229,228,169,185,190,163,165,174,163,183,169,174,168,253,232,233,246,244,227,186,177,178,172,178,188,182,190,165,249,188,177,176,
        90,6,73,69,71,89,73,118,127,3,123,124,6,66,74,8,111,104,80,77,74,79,79,7,29,28,95,83,92,82,87,65,121,38,125,122,35,106,109,126,118,46,49,47,98,117,97,100,119,53,113,118,49,121,115,126,103,96,98,120,98,114,57,120,
        3,15,1,68,13,0,2,25,16,12,12,78,17,14,10,1,21,12,11,86,31,15,12,30,19,0,4,92,1,30,26,17,37,60,59,103,54,34,32,31,35,39,53,97,16,38,54,34,59,29,55,58,43,44,46,52,38,54,112,28,63,51,61,117,
        233,196,198,221,220,192,192,235,205,192,213,210,212,206,208,192,154,246,209,221,215,159,255,210,220,199,194,222,218,151,253,219,249,255,233,231,237,234,205,253,242,204,238,197,239,244,244,228,238,248,240,252,236,202,242,245,243,253,244,253,243,243,209,237,137,142,152,157,135,128,130,132,140,138,148,160,150,151,160,128,140,146,155,156,222,190,140,141,128,156,134,144,154,215,166,144,187,190,161,187,171,171,131,189,167,173,224,135,169,164,177,182,168,178,172,188,254,156,179,179,166,161,191,189,250,247,183,185,
        67,72,67,9,90,71,73,13,113,70,84,85,79,73,67,86,26,82,91,86,80,31,83,83,18,71,88,84,22,67,91,69,39,103,109,111,122,47,111,98,112,109,101,115,38,102,106,97,58,122,104,105,108,112,106,120,50,85,127,114,99,100,102,124,30,14,72,36,
        7,11,5,77,33,12,14,21,20,8,8,69,19,21,88,13,22,26,92,47,23,30,31,5,19,87,48,16,60,34,43,44,61,111,63,40,33,55,41,46,40,105,37,53,42,55,33,9,44,58,58,56,32,54,62,50,51,36,7,26,
        236,255,255,232,252,234,240,224,203,192,210,206,213,200,194,209,230,236,209,215,218,208,203,206,238,240,197,195,196,210,218,193,220,238,250,250,231,224,226,209,208,246,238,174,210,239,225,232,255,232,183,213,247,248,244,233,188,235,241,252,250,184,192,253,143,134,141,154,193,171,141,159,137,205,152,128,139,139,136,138,155,159,168,139,155,153,153,143,151,157,147,148,133,180,155,128,166,175,232,167,161,187,236,161,173,162,164,225,182,181,161,163,191,169,189,183,189,186,175,177,189,178,180,156,183,167,164,188,
        68,76,91,7,0,0,122,68,71,84,83,14,107,70,77,75,109,82,86,93,81,72,18,69,83,94,92,30,112,88,87,64,121,121,97,125,107,47,65,100,102,106,32,66,105,105,112,119,117,119,35,122,113,114,108,114,124,118,126,101,57,116,123,123,
        30,25,7,5,2,10,30,66,3,19,16,79,30,6,9,9,60,20,27,12,13,13,21,9,23,83,61,24,18,30,84,54,37,37,60,59,33,35,108,30,54,44,48,18,50,38,54,49,22,50,59,60,48,44,57,24,10,7,2,16,5,50,39,38,
        195,196,198,218,227,206,197,195,245,202,206,197,201,208,192,196,206,218,255,203,215,219,227,238,215,223,213,210,194,222,219,219,201,227,233,231,233,234,232,229,246,247,240,242,188,168,171,242,237,236,182,235,255,251,233,235,243,225,247,240,184,244,251,248,197,152,135,143,154,152,141,159,135,204,134,142,133,146,151,151,147,143,157,212,147,150,152,148,223,144,159,159,130,133,155,153,233,185,173,191,167,170,187,190,170,183,180,177,181,253,235,234,173,172,175,247,172,190,184,168,164,178,162,182,183,249,183,186,
        71,4,91,70,72,91,91,76,80,70,15,71,73,68,81,86,72,82,76,92,19,82,85,89,91,30,83,94,88,67,70,90,102,40,122,108,98,106,109,126,103,46,110,110,114,98,119,109,110,111,104,106,36,48,51,106,101,100,62,99,119,115,97,99,
        11,25,15,8,64,12,3,0,77,16,15,7,18,16,5,23,31,84,30,22,29,10,15,15,27,7,21,92,27,30,16,28,103,40,39,39,58,61,35,33,97,37,33,48,46,51,48,53,41,97,119,118,41,40,43,115,55,37,53,35,48,56,38,58,
        132,200,199,196,129,200,131,203,205,192,213,210,212,206,208,192,215,210,220,208,221,208,210,201,192,220,220,158,215,219,216,154,203,231,228,225,250,251,252,254,184,172,175,246,241,240,170,247,251,255,237,239,255,237,251,252,188,240,255,252,185,228,251,243,158,156,
        137,155,139,192,138,130,129,150,147,147,143,147,129,200,151,146,156,144,211,156,147,147,134,129,159,157,213,145,145,148,190,190,186,172,227,189,169,188,183,166,179,181,181,129,171,166,175,168,170,176,170,186,252,144,187,183,185,241,134,165,177,166,
        79,95,8,1,4,1,74,66,11,95,10,15,64,72,71,80,73,79,87,84,17,121,83,94,71,64,66,88,66,82,20,120,99,111,97,41,77,96,98,121,112,108,108,58,101,104,105,117,117,117,125,119,106,48,106,116,119,100,99,62,123,118,125,123,29,2,6,13,
        1,24,66,21,3,14,12,35,3,19,5,69,40,30,20,28,31,12,25,93,62,26,19,20,24,4,17,79,106,6,33,45,39,100,1,44,33,40,41,36,10,46,39,32,52,40,61,99,126,18,53,57,59,31,57,50,51,57,39,48,
        144,139,229,200,205,196,197,200,246,209,201,192,202,135,200,192,220,207,130,153,158,219,221,196,193,255,217,210,211,217,199,208,176,171,206,251,235,234,208,203,237,224,245,242,244,238,240,224,186,214,241,253,247,191,223,242,252,231,226,254,250,236,233,211,
        131,135,141,161,143,129,136,129,135,145,131,147,131,134,144,128,188,146,148,156,183,153,178,152,151,151,149,149,176,158,152,144,234,155,186,172,189,170,184,237,148,166,178,178,175,168,170,229,179,168,248,183,177,171,252,190,189,190,160,176,162,190,182,185,
        79,88,73,95,75,127,94,72,81,70,84,117,73,97,77,73,95,95,75,88,97,79,73,95,28,67,85,92,81,82,64,101,127,105,100,96,109,95,105,96,81,119,114,104,104,96,119,113,123,105,108,85,113,120,90,116,126,118,116,117,57,90,89,58,
        19,18,17,16,24,10,30,30,11,12,14,91,70,8,23,95,90,18,11,53,23,28,25,19,1,22,20,75,86,3,6,28,43,39,12,40,55,60,118,109,104,109,38,46,33,34,48,16,59,11,42,60,45,58,40,46,62,60,55,127,34,47,32,37,
        216,206,206,204,220,202,194,206,199,208,142,199,201,215,193,221,206,201,217,151,216,208,196,240,219,215,217,253,223,196,192,208,228,238,250,250,250,238,254,249,240,230,227,228,239,241,225,225,215,242,252,240,211,250,239,238,243,244,245,195,243,244,241,252,
        156,142,140,201,143,207,129,136,145,144,129,134,131,203,196,135,143,143,216,151,145,223,152,152,132,154,147,148,216,215,164,154,184,191,242,233,154,140,156,129,171,176,180,164,168,162,182,181,181,183,180,159,177,173,142,184,161,163,191,191,165,178,167,176,
        68,79,101,64,74,70,97,72,81,80,65,70,67,87,86,74,89,94,75,74,115,86,88,84,127,86,67,66,87,80,81,9,105,103,97,108,96,123,33,105,103,119,97,104,106,116,36,109,117,104,108,119,127,114,121,32,48,49,48,114,122,126,113,123,30,70,
        3,12,23,82,78,92,80,80,84,84,80,80,92,92,88,84,70,69,21,26,25,13,95,18,28,24,0,18,91,75,56,46,59,61,47,61,56,63,39,48,52,32,52,51,45,43,61,117,118,119,98,44,57,41,114,55,53,39,63,51,105,119,
        155,137,150,149,199,219,201,192,130,202,196,156,132,146,157,135,154,205,217,213,203,218,129,159,159,133,134,147,153,137,136,154,249,238,252,183,178,235,233,251,235,224,229,172,245,242,230,246,249,233,241,251,251,191,248,248,228,250,244,172,180,181,180,230,
        159,137,155,138,156,134,142,136,223,193,148,147,147,130,198,202,196,199,139,156,138,223,152,152,132,154,148,204,212,213,202,213,246,162,188,172,163,239,165,169,255,225,226,225,176,166,168,176,191,230,250,251,241,225,224,242,161,182,164,239,154,178,186,178,
        94,67,21,101,75,65,75,89,74,30,91,17,28,127,18,88,26,64,9,68,77,90,82,89,127,86,67,66,87,80,81,4,56,60,38,57,32,63,34,60,65,108,110,111,99,100,112,96,126,59,108,118,62,75,95,77,68,118,98,98,127,120,122,53,69,45,7,10,27,28,30,4,22,6,
        64,44,15,3,13,69,57,20,22,13,12,16,16,70,17,28,29,1,25,25,17,27,62,100,62,32,43,56,63,98,35,33,47,52,50,48,45,43,62,52,47,119,38,62,49,49,19,48,36,56,32,54,32,48,
        252,194,205,222,142,227,197,206,199,205,211,196,137,225,203,198,207,200,202,208,202,218,156,240,219,215,217,145,245,216,218,193,248,228,228,178,237,224,225,253,237,237,229,239,242,168,242,236,255,236,235,182,238,237,249,251,247,225,245,255,245,242,231,226,
        131,133,140,134,153,193,148,140,143,143,179,152,149,147,129,136,212,191,157,143,151,156,153,142,220,176,159,159,130,150,157,155,175,185,129,173,157,182,191,185,167,174,238,133,163,177,173,166,191,168,246,157,187,169,181,190,183,154,190,162,162,182,186,182,
        79,98,76,4,3,2,1,0,15,14,13,12,11,10,9,8,23,22,115,92,71,31,1,29,73,3,77,29,22,97,85,89,127,110,40,52,46,116,61,112,50,51,48,49,54,55,52,53,55,43,40,41,46,50,44,45,34,35,61,119,112,113,114,56,
        12,13,14,15,8,9,10,11,4,5,6,7,50,8,17,6,18,52,43,58,49,10,8,13,7,7,57,31,6,2,0,85,54,107,104,97,103,1,35,109,20,34,44,52,35,20,29,22,122,3,106,26,29,17,19,9,23,3,25,5,21,31,116,23,
        239,229,236,210,158,210,140,209,130,216,145,220,134,220,150,216,154,192,139,196,130,220,208,212,215,221,196,156,210,222,199,214,229,253,237,251,247,175,237,253,242,190,162,210,199,193,194,204,200,222,181,218,209,209,200,207,221,223,178,177,224,242,230,230,
        131,132,134,212,204,219,206,205,134,134,150,136,133,130,217,199,147,180,171,219,209,193,169,185,162,191,153,130,130,146,154,144,184,169,186,166,175,171,175,172,177,183,250,225,180,162,165,161,151,190,171,170,191,184,185,181,179,189,180,189,179,154,177,166,
        89,74,79,76,28,26,25,3,16,22,21,15,20,18,17,11,8,14,13,15,10,7,15,13,5,5,4,9,5,2,2,3,63,58,56,60,61,103,120,121,114,112,58,46,41,112,115,114,52,105,121,125,107,105,125,111,117,114,62,114,121,122,59,102,
        5,13,28,30,15,29,9,66,4,12,3,20,21,21,13,17,31,86,21,16,26,22,81,30,29,29,4,3,25,27,87,5,56,34,43,32,32,40,36,57,54,51,51,123,105,104,51,50,45,117,42,56,58,42,42,60,32,52,49,127,53,56,57,122,
        203,216,219,204,218,220,131,221,195,218,141,205,207,201,207,214,149,221,215,218,203,204,206,212,198,214,157,220,223,211,221,152,233,228,230,253,252,224,224,163,232,240,239,239,224,177,179,182,173,174,168,250,255,175,173,171,247,166,241,243,161,243,246,164,
        210,137,219,220,141,141,136,219,132,129,132,130,215,214,210,208,200,194,205,192,201,204,196,196,167,178,208,188,151,148,159,156,175,235,139,166,160,187,190,162,174,150,129,225,131,191,176,183,187,251,148,176,189,186,178,174,183,188,190,241,133,150,152,144,
        10,69,71,94,14,2,18,97,75,64,69,79,85,66,86,117,91,95,92,85,91,96,104,79,83,93,67,80,85,67,93,90,100,78,122,123,97,125,73,123,103,109,116,110,112,98,118,119,115,127,125,73,127,123,120,113,119,76,92,120,117,114,122,102,
        3,5,15,42,1,2,28,1,7,23,5,36,16,2,10,17,42,26,28,29,18,26,35,41,0,18,30,2,23,20,0,28,37,37,11,38,35,63,32,40,54,38,5,55,35,41,48,6,53,53,54,60,61,43,53,51,53,125,126,127,21,56,58,59,
        207,200,220,204,202,236,195,195,204,198,195,213,207,201,195,231,200,206,203,209,253,208,210,211,215,208,196,212,210,245,198,192,249,227,218,236,228,234,239,249,231,231,193,241,246,245,235,243,255,255,202,252,244,250,255,233,247,247,210,227,227,228,252,212,
        154,155,154,134,152,138,136,175,144,150,147,137,167,148,151,128,142,136,164,141,159,140,151,159,147,129,175,157,159,144,156,129,228,162,171,166,143,188,191,168,182,176,156,181,167,180,175,167,187,169,135,189,191,173,183,243,187,176,191,190,184,158,186,165,
        95,95,120,70,92,91,109,73,70,70,68,78,72,110,74,85,79,79,124,92,72,86,95,88,96,86,93,94,64,82,80,90,100,68,125,125,126,122,120,93,109,113,116,64,98,99,97,97,117,117,87,108,106,111,105,105,86,118,102,120,117,114,70,112,
        7,4,30,12,10,11,9,27,11,0,5,76,7,21,22,12,12,26,20,24,14,15,14,18,4,18,28,2,19,3,57,28,46,34,24,38,60,59,63,40,54,13,33,44,35,10,45,33,51,18,54,41,43,43,24,56,36,58,51,52,50,62,39,54,
        197,197,198,204,205,219,252,194,208,215,237,200,194,206,235,208,206,203,205,205,250,218,202,212,209,214,224,195,211,214,217,197,236,228,228,237,235,253,201,223,208,204,210,204,227,243,225,247,225,171,229,185,229,174,225,238,247,231,176,193,247,229,245,248,
        143,159,141,155,155,159,136,140,150,134,182,128,138,146,129,150,143,153,139,154,140,150,158,152,210,134,158,164,152,158,135,154,164,235,152,166,185,170,190,157,173,180,165,179,143,169,183,160,168,175,248,137,177,168,185,175,157,149,150,158,152,129,187,185,
        95,70,77,4,71,65,74,6,18,13,16,26,11,23,10,21,26,95,122,105,95,81,28,111,87,64,85,69,6,25,4,5,33,59,38,57,62,52,33,61,44,51,48,81,103,105,72,87,89,86,121,122,117,118,121,89,119,101,121,114,115,100,113,123,14,39,11,13,
        40,10,9,9,0,2,3,10,70,71,68,69,90,91,88,31,31,27,25,15,2,28,2,5,6,5,17,6,37,37,61,58,40,63,126,54,114,62,111,58,119,58,107,62,104,38,119,34,109,34,49,60,49,56,57,52,50,50,34,60,
        201,206,203,193,207,193,194,200,206,216,144,220,137,220,149,216,212,218,213,220,205,218,208,216,209,199,195,212,218,210,215,193,217,238,235,253,231,224,226,249,235,247,236,228,242,245,229,230,241,235,249,247,237,239,238,248,243,254,224,199,249,251,225,248,
        143,203,186,140,157,138,152,160,141,135,133,160,143,149,180,132,158,168,151,149,145,178,137,137,151,211,216,190,131,131,132,128,190,226,169,186,189,166,171,163,177,166,174,165,181,183,168,176,189,178,182,170,185,190,181,179,161,181,188,184,166,161,189,176,
        93,76,68,70,76,78,64,91,75,81,84,84,71,75,4,76,84,75,77,77,87,81,76,72,70,64,89,95,69,67,70,64,103,110,102,125,125,110,121,117,113,108,117,117,118,114,112,118,111,104,125,107,77,107,121,111,119,124,85,92,70,67,77,86,
        5,30,4,13,78,1,3,25,66,15,15,0,2,71,37,21,10,63,29,21,27,24,29,9,23,31,31,16,18,50,12,1,56,42,5,40,62,63,37,35,37,48,19,36,53,52,45,42,52,30,32,45,44,62,7,19,23,4,13,35,51,49,38,48,
        217,195,237,209,218,221,205,253,208,202,195,196,213,247,214,192,201,222,204,202,238,205,217,206,215,199,249,158,249,151,228,199,239,248,237,253,253,204,227,227,241,236,236,228,209,238,234,225,245,236,227,169,227,176,231,172,239,188,235,163,235,184,239,166,
        151,196,147,221,147,153,131,132,129,134,175,151,131,149,130,132,158,158,138,173,145,138,159,149,129,150,132,209,217,179,157,135,190,178,231,191,175,163,185,168,226,165,161,173,181,162,167,170,180,181,189,186,170,143,179,175,166,233,240,162,163,180,183,176,
        89,88,18,9,104,110,101,97,103,103,26,1,93,7,6,81,67,75,93,27,4,31,30,31,30,19,18,65,87,67,92,23,48,41,42,116,89,102,98,105,109,116,67,110,107,106,101,107,126,124,125,109,93,112,113,112,115,125,116,62,89,103,113,123,61,2,
        6,13,1,24,67,46,14,12,19,4,49,14,10,1,21,12,8,22,13,11,92,80,33,28,5,3,21,18,58,28,41,32,38,40,35,42,13,59,35,42,44,32,36,43,33,1,51,54,
        };       

        /// <summary>
        /// One slot per accessor, indexed by the accessor's number. A null slot means "not decoded
        /// yet". The null-coalescing check in each accessor relies on this, so nothing else should
        /// store null here expecting it to mean an empty value.
        /// </summary>
        internal static string[] StringCache;

        /// <summary>
        /// The type has an explicit static constructor, so the runtime runs it exactly once, just
        /// before the first access to any static member. The EncodedData initializer runs first,
        /// then this body. That is why no caller can see the array before the transform. It also
        /// keeps the XOR from being applied twice, which would put the bytes back into their stored
        /// form.
        /// </summary>
        static StringTable() {
            // The size 280 matches the accessors String0 through String279. Adding an accessor
            // numbered 280 or higher without enlarging this array would make its first call throw
            // IndexOutOfRangeException when Decode stores the result.
            StringCache = new string[280];
            // The loop covers the whole array, not just the bytes some accessor reads. So the
            // transform does not depend on the offset table, and every byte is decoded before any
            // slice is read.
            for (int index = 0; index < EncodedData.Length; index++) {
                // The expression is computed as an int and the cast keeps only the low 8 bits. The
                // effective mask is therefore (index & 0xFF) ^ 0xAA, and it repeats every 256
                // positions. For example, position 0 and position 256 both get mask 0xAA. Position
                // 300 gets 300 ^ 170 = 390, whose low byte is 134. XOR is its own inverse, so data
                // stored here must have been produced with the same mask for each position.
                EncodedData[index] = (byte)(EncodedData[index] ^ index ^ 0xAA);
            }
        }

        /// <summary>
        /// Decode is reached only from an accessor whose slot is still null. It does the slow path
        /// once per slot and leaves the fast path, a plain array read, to the accessors. Its
        /// arguments come straight from the accessor's literal numbers, and nothing here checks
        /// them: a bad index or slice shows up as an exception on first use of that accessor.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            // The length is a byte count, not a character count. A slice holding multi-byte UTF-8
            // sequences gives a shorter string, so a 3-byte slice can be a single character.
            // Encoding.UTF8 replaces malformed sequences with U+FFFD instead of throwing. An
            // offset or length that runs past the end of the array throws
            // ArgumentOutOfRangeException.
            var s = Encoding.UTF8.GetString(EncodedData, offset, length);
            // Stored before returning so the next call to the same accessor skips decoding. There
            // is no lock, so two threads calling the same accessor for the first time may both
            // decode. They produce equal strings, and whichever write lands last is the instance
            // kept from then on.
            StringCache[index] = s;
            // The first call returns the freshly made string, and later calls return the same
            // instance from the cache. After the first call, reference comparison between repeated
            // results of one accessor therefore holds.
            return s;
        }
        /// <summary>
        /// Each accessor follows the same pattern: read its own slot, and only when that slot is
        /// null call Decode with its slot number, offset and byte length. Here the slice is bytes 0
        /// through 10, so the next entry must start at 11.
        /// </summary>
        public static string String0() => StringCache[0] ?? Decode(0,0,11);
        /// <summary>
        /// The offset 11 is the previous accessor's offset 0 plus its length 11. The same chaining,
        /// offset of n+1 = offset of n + length of n, holds all the way down and is how the slices
        /// are located without any separator bytes.
        /// </summary>
        public static string String1() => StringCache[1] ?? Decode(1,11,10);
        /// <summary>
        /// 11 + 10 = 21, so this slice covers bytes 21 through 31 and hands off at 32.
        /// </summary>
        public static string String2() => StringCache[2] ?? Decode(2,21,11);
        /// <summary>
        /// A 4-byte slice can decode to anywhere from one to four characters, depending on how many
        /// bytes each UTF-8 sequence uses.
        /// </summary>
        public static string String3() => StringCache[3] ?? Decode(3,32,4);
        /// <summary>
        /// Length zero makes GetString return a zero-length string. That result is non-null, so it
        /// is cached like any other and the slot is not decoded again. It consumes no bytes, so the
        /// next accessor starts at the same offset, 36.
        /// </summary>
        public static string String4() => StringCache[4] ?? Decode(4,36,0);
        /// <summary>
        /// Shares offset 36 with the zero-length entry before it. The two do not overlap because
        /// that entry reads nothing. This slice covers bytes 36 through 50.
        /// </summary>
        public static string String5() => StringCache[5] ?? Decode(5,36,15);
        /// <summary>
        /// One of the longest slices, 134 bytes from offset 51, ending just before 51 + 134 = 185.
        /// That is exactly where the next accessor begins.
        /// </summary>
        public static string String6() => StringCache[6] ?? Decode(6,51,134);
        public static string String7() => StringCache[7] ?? Decode(7,185,60);
        /// <summary>
        /// A 1-byte slice forms one character only if that byte is below 0x80. A lone byte at 0x80
        /// or above is not valid UTF-8 on its own and decodes to the replacement character.
        /// </summary>
        public static string String8() => StringCache[8] ?? Decode(8,245,1);
        public static string String9() => StringCache[9] ?? Decode(9,246,2);
        public static string String10() => StringCache[10] ?? Decode(10,248,17);
        /// <summary>
        /// Starts at 248 + 17 = 265 and runs 20 bytes to 284. It crosses the position-256 mark,
        /// where the mask cycle from the constructor restarts at 0xAA. That restart already
        /// happened in the constructor, so decoding here does not depend on it.
        /// </summary>
        public static string String11() => StringCache[11] ?? Decode(11,265,20);
        public static string String12() => StringCache[12] ?? Decode(12,285,1);
        public static string String13() => StringCache[13] ?? Decode(13,286,3);
        public static string String14() => StringCache[14] ?? Decode(14,289,6);
        public static string String15() => StringCache[15] ?? Decode(15,295,12);
        public static string String16() => StringCache[16] ?? Decode(16,307,3);
        public static string String17() => StringCache[17] ?? Decode(17,310,2);
        public static string String18() => StringCache[18] ?? Decode(18,312,1);
        /// <summary>
        /// 313 + 11 = 324, which is where the next 23-byte entry begins. The following accessor
        /// then starts at 324 + 23 = 347.
        /// </summary>
        public static string String19() => StringCache[19] ?? Decode(19,313,11);
        public static string String20() => StringCache[20] ?? Decode(20,324,23);
        public static string String21() => StringCache[21] ?? Decode(21,347,23);
        public static string String22() => StringCache[22] ?? Decode(22,370,11);
        public static string String23() => StringCache[23] ?? Decode(23,381,10);
        public static string String24() => StringCache[24] ?? Decode(24,391,1);
        public static string String25() => StringCache[25] ?? Decode(25,392,3);
        public static string String26() => StringCache[26] ?? Decode(26,395,2);
        public static string String27() => StringCache[27] ?? Decode(27,397,5);
        /// <summary>
        /// 85 bytes from offset 402 end just before 487, which is the next accessor's offset.
        /// Changing this length alone would misalign every later slice, because each offset is a
        /// fixed literal and not computed.
        /// </summary>
        public static string String28() => StringCache[28] ?? Decode(28,402,85);
        public static string String29() => StringCache[29] ?? Decode(29,487,10);
        public static string String30() => StringCache[30] ?? Decode(30,497,22);
        public static string String31() => StringCache[31] ?? Decode(31,519,31);
        public static string String32() => StringCache[32] ?? Decode(32,550,3);
        public static string String33() => StringCache[33] ?? Decode(33,553,30);
        public static string String34() => StringCache[34] ?? Decode(34,583,7);
        public static string String35() => StringCache[35] ?? Decode(35,590,24);
        /// <summary>
        /// A 136-byte slice ending at 750. Large entries like this are decoded on demand like the
        /// rest, so their cost is paid only by the first caller.
        /// </summary>
        public static string String36() => StringCache[36] ?? Decode(36,614,136);
        public static string String37() => StringCache[37] ?? Decode(37,750,16);
        /// <summary>
        /// Covers bytes 766 through 810. The constructor decoded position 767 with mask 255 ^ 170 =
        /// 85 and position 768 with mask 0 ^ 170 = 170, because the cast wraps the position at each
        /// multiple of 256.
        /// </summary>
        public static string String38() => StringCache[38] ?? Decode(38,766,45);
        public static string String39() => StringCache[39] ?? Decode(39,811,18);
        public static string String40() => StringCache[40] ?? Decode(40,829,17);
        public static string String41() => StringCache[41] ?? Decode(41,846,15);
        public static string String42() => StringCache[42] ?? Decode(42,861,26);
        public static string String43() => StringCache[43] ?? Decode(43,887,12);
        public static string String44() => StringCache[44] ?? Decode(44,899,24);
        public static string String45() => StringCache[45] ?? Decode(45,923,53);
        public static string String46() => StringCache[46] ?? Decode(46,976,23);
        public static string String47() => StringCache[47] ?? Decode(47,999,4);
        public static string String48() => StringCache[48] ?? Decode(48,1003,5);
        public static string String49() => StringCache[49] ?? Decode(49,1008,7);
        public static string String50() => StringCache[50] ?? Decode(50,1015,5);
        public static string String51() => StringCache[51] ?? Decode(51,1020,8);
        public static string String52() => StringCache[52] ?? Decode(52,1028,10);
        public static string String53() => StringCache[53] ?? Decode(53,1038,25);
        public static string String54() => StringCache[54] ?? Decode(54,1063,65);
        public static string String55() => StringCache[55] ?? Decode(55,1128,71);
        public static string String56() => StringCache[56] ?? Decode(56,1199,61);
        public static string String57() => StringCache[57] ?? Decode(57,1260,55);
        public static string String58() => StringCache[58] ?? Decode(58,1315,74);
        public static string String59() => StringCache[59] ?? Decode(59,1389,33);
        public static string String60() => StringCache[60] ?? Decode(60,1422,6);
        public static string String61() => StringCache[61] ?? Decode(61,1428,55);
        public static string String62() => StringCache[62] ?? Decode(62,1483,13);
        public static string String63() => StringCache[63] ?? Decode(63,1496,20);
        public static string String64() => StringCache[64] ?? Decode(64,1516,13);
        public static string String65() => StringCache[65] ?? Decode(65,1529,15);
        public static string String66() => StringCache[66] ?? Decode(66,1544,12);
        public static string String67() => StringCache[67] ?? Decode(67,1556,5);
        public static string String68() => StringCache[68] ?? Decode(68,1561,13);
        public static string String69() => StringCache[69] ?? Decode(69,1574,23);
        /// <summary>
        /// A 2-byte slice, 1597 + 2 = 1599, which matches the offset passed by String71.
        /// </summary>
        public static string String70() => StringCache[70] ?? Decode(70,1597,2);
        public static string String71() => StringCache[71] ?? Decode(71,1599,11);
        public static string String72() => StringCache[72] ?? Decode(72,1610,18);
        public static string String73() => StringCache[73] ?? Decode(73,1628,37);
        public static string String74() => StringCache[74] ?? Decode(74,1665,16);
        public static string String75() => StringCache[75] ?? Decode(75,1681,11);
        public static string String76() => StringCache[76] ?? Decode(76,1692,18);
        public static string String77() => StringCache[77] ?? Decode(77,1710,12);
        public static string String78() => StringCache[78] ?? Decode(78,1722,10);
        public static string String79() => StringCache[79] ?? Decode(79,1732,9);
        public static string String80() => StringCache[80] ?? Decode(80,1741,4);
        public static string String81() => StringCache[81] ?? Decode(81,1745,12);
        public static string String82() => StringCache[82] ?? Decode(82,1757,11);
        public static string String83() => StringCache[83] ?? Decode(83,1768,4);
        public static string String84() => StringCache[84] ?? Decode(84,1772,12);
        public static string String85() => StringCache[85] ?? Decode(85,1784,7);
        public static string String86() => StringCache[86] ?? Decode(86,1791,15);
        public static string String87() => StringCache[87] ?? Decode(87,1806,9);
        public static string String88() => StringCache[88] ?? Decode(88,1815,12);
        public static string String89() => StringCache[89] ?? Decode(89,1827,5);
        public static string String90() => StringCache[90] ?? Decode(90,1832,19);
        public static string String91() => StringCache[91] ?? Decode(91,1851,41);
        public static string String92() => StringCache[92] ?? Decode(92,1892,11);
        public static string String93() => StringCache[93] ?? Decode(93,1903,15);
        public static string String94() => StringCache[94] ?? Decode(94,1918,15);
        public static string String95() => StringCache[95] ?? Decode(95,1933,18);
        public static string String96() => StringCache[96] ?? Decode(96,1951,26);
        public static string String97() => StringCache[97] ?? Decode(97,1977,26);
        public static string String98() => StringCache[98] ?? Decode(98,2003,13);
        public static string String99() => StringCache[99] ?? Decode(99,2016,7);
        public static string String100() => StringCache[100] ?? Decode(100,2023,13);
        /// <summary>
        /// 48 bytes starting at 2036 reach 2084, the offset used by String102, keeping the chain
        /// unbroken.
        /// </summary>
        public static string String101() => StringCache[101] ?? Decode(101,2036,48);
        public static string String102() => StringCache[102] ?? Decode(102,2084,25);
        public static string String103() => StringCache[103] ?? Decode(103,2109,20);
        public static string String104() => StringCache[104] ?? Decode(104,2129,12);
        public static string String105() => StringCache[105] ?? Decode(105,2141,13);
        public static string String106() => StringCache[106] ?? Decode(106,2154,9);
        public static string String107() => StringCache[107] ?? Decode(107,2163,9);
        public static string String108() => StringCache[108] ?? Decode(108,2172,7);
        public static string String109() => StringCache[109] ?? Decode(109,2179,17);
        public static string String110() => StringCache[110] ?? Decode(110,2196,11);
        public static string String111() => StringCache[111] ?? Decode(111,2207,9);
        public static string String112() => StringCache[112] ?? Decode(112,2216,16);
        public static string String113() => StringCache[113] ?? Decode(113,2232,8);
        /// <summary>
        /// A 56-byte slice ending at 2296, the next accessor's offset.
        /// </summary>
        public static string String114() => StringCache[114] ?? Decode(114,2240,56);
        public static string String115() => StringCache[115] ?? Decode(115,2296,8);
        public static string String116() => StringCache[116] ?? Decode(116,2304,12);
        public static string String117() => StringCache[117] ?? Decode(117,2316,62);
        public static string String118() => StringCache[118] ?? Decode(118,2378,26);
        public static string String119() => StringCache[119] ?? Decode(119,2404,31);
        public static string String120() => StringCache[120] ?? Decode(120,2435,15);
        public static string String121() => StringCache[121] ?? Decode(121,2450,22);
        public static string String122() => StringCache[122] ?? Decode(122,2472,36);
        public static string String123() => StringCache[123] ?? Decode(123,2508,8);
        public static string String124() => StringCache[124] ?? Decode(124,2516,6);
        public static string String125() => StringCache[125] ?? Decode(125,2522,5);
        public static string String126() => StringCache[126] ?? Decode(126,2527,3);
        public static string String127() => StringCache[127] ?? Decode(127,2530,2);
        /// <summary>
        /// Single-byte entry at 2532. The accessor after it starts at 2533, so consecutive short
        /// entries sit right next to each other in the array.
        /// </summary>
        public static string String128() => StringCache[128] ?? Decode(128,2532,1);
        public static string String129() => StringCache[129] ?? Decode(129,2533,8);
        public static string String130() => StringCache[130] ?? Decode(130,2541,3);
        public static string String131() => StringCache[131] ?? Decode(131,2544,1);
        public static string String132() => StringCache[132] ?? Decode(132,2545,2);
        public static string String133() => StringCache[133] ?? Decode(133,2547,2);
        public static string String134() => StringCache[134] ?? Decode(134,2549,4);
        public static string String135() => StringCache[135] ?? Decode(135,2553,10);
        public static string String136() => StringCache[136] ?? Decode(136,2563,17);
        /// <summary>
        /// 2580 + 66 = 2646, where the next 11-byte entry starts. Three 11-byte entries follow in a
        /// row, at 2646, 2657 and 2668.
        /// </summary>
        public static string String137() => StringCache[137] ?? Decode(137,2580,66);
        public static string String138() => StringCache[138] ?? Decode(138,2646,11);
        public static string String139() => StringCache[139] ?? Decode(139,2657,11);
        public static string String140() => StringCache[140] ?? Decode(140,2668,11);
        public static string String141() => StringCache[141] ?? Decode(141,2679,13);
        public static string String142() => StringCache[142] ?? Decode(142,2692,15);
        public static string String143() => StringCache[143] ?? Decode(143,2707,6);
        public static string String144() => StringCache[144] ?? Decode(144,2713,6);
        public static string String145() => StringCache[145] ?? Decode(145,2719,6);
        public static string String146() => StringCache[146] ?? Decode(146,2725,65);
        /// <summary>
        /// 70 bytes from 2790 to 2859. The next offset, 2860, confirms the length.
        /// </summary>
        public static string String147() => StringCache[147] ?? Decode(147,2790,70);
        public static string String148() => StringCache[148] ?? Decode(148,2860,32);
        public static string String149() => StringCache[149] ?? Decode(149,2892,6);
        public static string String150() => StringCache[150] ?? Decode(150,2898,6);
        public static string String151() => StringCache[151] ?? Decode(151,2904,17);
        public static string String152() => StringCache[152] ?? Decode(152,2921,16);
        public static string String153() => StringCache[153] ?? Decode(153,2937,14);
        public static string String154() => StringCache[154] ?? Decode(154,2951,8);
        public static string String155() => StringCache[155] ?? Decode(155,2959,28);
        public static string String156() => StringCache[156] ?? Decode(156,2987,8);
        public static string String157() => StringCache[157] ?? Decode(157,2995,29);
        public static string String158() => StringCache[158] ?? Decode(158,3024,31);
        public static string String159() => StringCache[159] ?? Decode(159,3055,13);
        public static string String160() => StringCache[160] ?? Decode(160,3068,9);
        public static string String161() => StringCache[161] ?? Decode(161,3077,15);
        public static string String162() => StringCache[162] ?? Decode(162,3092,14);
        public static string String163() => StringCache[163] ?? Decode(163,3106,8);
        public static string String164() => StringCache[164] ?? Decode(164,3114,8);
        public static string String165() => StringCache[165] ?? Decode(165,3122,13);
        public static string String166() => StringCache[166] ?? Decode(166,3135,13);
        public static string String167() => StringCache[167] ?? Decode(167,3148,24);
        public static string String168() => StringCache[168] ?? Decode(168,3172,23);
        public static string String169() => StringCache[169] ?? Decode(169,3195,16);
        public static string String170() => StringCache[170] ?? Decode(170,3211,20);
        public static string String171() => StringCache[171] ?? Decode(171,3231,17);
        public static string String172() => StringCache[172] ?? Decode(172,3248,21);
        public static string String173() => StringCache[173] ?? Decode(173,3269,14);
        public static string String174() => StringCache[174] ?? Decode(174,3283,8);
        public static string String175() => StringCache[175] ?? Decode(175,3291,3);
        public static string String176() => StringCache[176] ?? Decode(176,3294,8);
        public static string String177() => StringCache[177] ?? Decode(177,3302,7);
        public static string String178() => StringCache[178] ?? Decode(178,3309,15);
        public static string String179() => StringCache[179] ?? Decode(179,3324,14);
        public static string String180() => StringCache[180] ?? Decode(180,3338,16);
        public static string String181() => StringCache[181] ?? Decode(181,3354,6);
        public static string String182() => StringCache[182] ?? Decode(182,3360,6);
        public static string String183() => StringCache[183] ?? Decode(183,3366,5);
        public static string String184() => StringCache[184] ?? Decode(184,3371,5);
        public static string String185() => StringCache[185] ?? Decode(185,3376,7);
        public static string String186() => StringCache[186] ?? Decode(186,3383,4);
        public static string String187() => StringCache[187] ?? Decode(187,3387,9);
        public static string String188() => StringCache[188] ?? Decode(188,3396,11);
        public static string String189() => StringCache[189] ?? Decode(189,3407,10);
        public static string String190() => StringCache[190] ?? Decode(190,3417,2);
        public static string String191() => StringCache[191] ?? Decode(191,3419,12);
        public static string String192() => StringCache[192] ?? Decode(192,3431,5);
        public static string String193() => StringCache[193] ?? Decode(193,3436,12);
        public static string String194() => StringCache[194] ?? Decode(194,3448,3);
        public static string String195() => StringCache[195] ?? Decode(195,3451,2);
        public static string String196() => StringCache[196] ?? Decode(196,3453,6);
        public static string String197() => StringCache[197] ?? Decode(197,3459,4);
        public static string String198() => StringCache[198] ?? Decode(198,3463,9);
        public static string String199() => StringCache[199] ?? Decode(199,3472,3);
        public static string String200() => StringCache[200] ?? Decode(200,3475,9);
        public static string String201() => StringCache[201] ?? Decode(201,3484,4);
        public static string String202() => StringCache[202] ?? Decode(202,3488,11);
        public static string String203() => StringCache[203] ?? Decode(203,3499,3);
        /// <summary>
        /// Three one-byte entries in a row, at 3502, 3503 and 3504. Each occupies exactly one
        /// position, and String207 begins at 3505.
        /// </summary>
        public static string String204() => StringCache[204] ?? Decode(204,3502,1);
        public static string String205() => StringCache[205] ?? Decode(205,3503,1);
        public static string String206() => StringCache[206] ?? Decode(206,3504,1);
        public static string String207() => StringCache[207] ?? Decode(207,3505,12);
        public static string String208() => StringCache[208] ?? Decode(208,3517,15);
        public static string String209() => StringCache[209] ?? Decode(209,3532,7);
        public static string String210() => StringCache[210] ?? Decode(210,3539,9);
        public static string String211() => StringCache[211] ?? Decode(211,3548,8);
        public static string String212() => StringCache[212] ?? Decode(212,3556,3);
        public static string String213() => StringCache[213] ?? Decode(213,3559,15);
        public static string String214() => StringCache[214] ?? Decode(214,3574,6);
        public static string String215() => StringCache[215] ?? Decode(215,3580,6);
        public static string String216() => StringCache[216] ?? Decode(216,3586,7);
        public static string String217() => StringCache[217] ?? Decode(217,3593,7);
        public static string String218() => StringCache[218] ?? Decode(218,3600,4);
        public static string String219() => StringCache[219] ?? Decode(219,3604,6);
        public static string String220() => StringCache[220] ?? Decode(220,3610,13);
        public static string String221() => StringCache[221] ?? Decode(221,3623,5);
        public static string String222() => StringCache[222] ?? Decode(222,3628,5);
        public static string String223() => StringCache[223] ?? Decode(223,3633,4);
        public static string String224() => StringCache[224] ?? Decode(224,3637,6);
        public static string String225() => StringCache[225] ?? Decode(225,3643,12);
        public static string String226() => StringCache[226] ?? Decode(226,3655,4);
        public static string String227() => StringCache[227] ?? Decode(227,3659,3);
        public static string String228() => StringCache[228] ?? Decode(228,3662,3);
        public static string String229() => StringCache[229] ?? Decode(229,3665,4);
        public static string String230() => StringCache[230] ?? Decode(230,3669,4);
        public static string String231() => StringCache[231] ?? Decode(231,3673,9);
        public static string String232() => StringCache[232] ?? Decode(232,3682,6);
        public static string String233() => StringCache[233] ?? Decode(233,3688,5);
        public static string String234() => StringCache[234] ?? Decode(234,3693,7);
        public static string String235() => StringCache[235] ?? Decode(235,3700,5);
        public static string String236() => StringCache[236] ?? Decode(236,3705,4);
        public static string String237() => StringCache[237] ?? Decode(237,3709,4);
        public static string String238() => StringCache[238] ?? Decode(238,3713,6);
        public static string String239() => StringCache[239] ?? Decode(239,3719,13);
        public static string String240() => StringCache[240] ?? Decode(240,3732,6);
        public static string String241() => StringCache[241] ?? Decode(241,3738,11);
        public static string String242() => StringCache[242] ?? Decode(242,3749,4);
        public static string String243() => StringCache[243] ?? Decode(243,3753,7);
        public static string String244() => StringCache[244] ?? Decode(244,3760,4);
        public static string String245() => StringCache[245] ?? Decode(245,3764,6);
        public static string String246() => StringCache[246] ?? Decode(246,3770,5);
        public static string String247() => StringCache[247] ?? Decode(247,3775,15);
        public static string String248() => StringCache[248] ?? Decode(248,3790,11);
        public static string String249() => StringCache[249] ?? Decode(249,3801,17);
        public static string String250() => StringCache[250] ?? Decode(250,3818,7);
        public static string String251() => StringCache[251] ?? Decode(251,3825,5);
        public static string String252() => StringCache[252] ?? Decode(252,3830,5);
        public static string String253() => StringCache[253] ?? Decode(253,3835,18);
        public static string String254() => StringCache[254] ?? Decode(254,3853,7);
        public static string String255() => StringCache[255] ?? Decode(255,3860,6);
        /// <summary>
        /// 3866 + 11 = 3877, which is String257's offset.
        /// </summary>
        public static string String256() => StringCache[256] ?? Decode(256,3866,11);
        public static string String257() => StringCache[257] ?? Decode(257,3877,7);
        public static string String258() => StringCache[258] ?? Decode(258,3884,6);
        public static string String259() => StringCache[259] ?? Decode(259,3890,19);
        public static string String260() => StringCache[260] ?? Decode(260,3909,9);
        public static string String261() => StringCache[261] ?? Decode(261,3918,10);
        public static string String262() => StringCache[262] ?? Decode(262,3928,22);
        public static string String263() => StringCache[263] ?? Decode(263,3950,11);
        public static string String264() => StringCache[264] ?? Decode(264,3961,9);
        public static string String265() => StringCache[265] ?? Decode(265,3970,8);
        /// <summary>
        /// A 2-byte entry at 3978. String267 starts at 3980.
        /// </summary>
        public static string String266() => StringCache[266] ?? Decode(266,3978,2);
        public static string String267() => StringCache[267] ?? Decode(267,3980,11);
        public static string String268() => StringCache[268] ?? Decode(268,3991,11);
        public static string String269() => StringCache[269] ?? Decode(269,4002,2);
        public static string String270() => StringCache[270] ?? Decode(270,4004,13);
        public static string String271() => StringCache[271] ?? Decode(271,4017,10);
        public static string String272() => StringCache[272] ?? Decode(272,4027,11);
        public static string String273() => StringCache[273] ?? Decode(273,4038,12);
        public static string String274() => StringCache[274] ?? Decode(274,4050,5);
        /// <summary>
        /// A one-byte entry at 4055. The next accessor starts at 4056.
        /// </summary>
        public static string String275() => StringCache[275] ?? Decode(275,4055,1);
        public static string String276() => StringCache[276] ?? Decode(276,4056,6);
        public static string String277() => StringCache[277] ?? Decode(277,4062,8);
        public static string String278() => StringCache[278] ?? Decode(278,4070,9);
        /// <summary>
        /// The last slot, index 279, is the highest the 280-element cache allows. Its slice ends at
        /// 4079 + 3 = 4082, so the byte array must hold at least 4082 entries or this accessor's
        /// first call throws ArgumentOutOfRangeException from GetString.
        /// </summary>
        public static string String279() => StringCache[279] ?? Decode(279,4079,3);
    }

    
}
