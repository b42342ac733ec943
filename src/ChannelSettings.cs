/*
 * Holds the in-memory copy of a unit's settings: UnitSettings owns six ChannelSettings, and each
 * ChannelSettings has two WindowSetting entries. All of them are created in the constructors, so
 * no element is null. FileUpload.StoreSettings fills them from a device reply, the form edits them
 * through its controls, and FileUpload.PackSettingsData turns one channel back into bytes.
 */
using System;
   
namespace HD455
{
    /// <summary>
    /// Class for unit settings
    /// </summary>
    internal class UnitSettings
    {
        /// <summary>
        /// Fixed array size; any channel number used as an index into channelSettings must stay
        /// below 6.
        /// </summary>
        private const int MAX_CHANNELS = 6;

        public UnitSettings()
        {
            for (int i = 0; i < MAX_CHANNELS; i++ )
            {
                this.channelSettings[i] = new ChannelSettings();

            }
        }
        public ChannelSettings[] channelSettings = new ChannelSettings[MAX_CHANNELS] ;
        /// <summary>
        /// Stays 0 until channel 0 is read, then becomes the device's slave count plus one.
        /// </summary>
        public int NumberOfChannels = 0;
    }
    
    /// <summary>
    /// Class for Channel Settings.
    /// </summary>
    internal class ChannelSettings
    {
        public ChannelSettings()
        {
           windowSettings[0] = new WindowSetting();
           windowSettings[1] = new WindowSetting();
        }
        /// <summary>
        /// Index 0 is the first keyer window and index 1 the second; only index 0's Text is read
        /// from or sent to the device.
        /// </summary>
        public WindowSetting[] windowSettings = new WindowSetting[2];
        public byte SMPTEdateEncoding=0;
        public byte DVITCReadControl=0;
        public byte Timezone=0;
        public byte ReadMode = 0;
        public byte Flags = 0;
        public byte DateMode=0;
        public byte DVITCGenControl=0;
        public byte RP188GenControl=0;        
    }

   
    /// <summary>
    /// Class for Window Settings.
    /// </summary>
    internal class WindowSetting
    {
        public byte BackgroundBrightness =0;
        public byte CharacterBrightness =0;
        public byte DisplayMode=0;
        public byte VertPosition=0;
        public byte HorizPosition=0;
        public byte VertSize=0;
        public byte HorizSize=0;
        public string Text ="";
        public byte Transparency=0;
        public byte ForegroundColor=0;
        public byte BackgroundColor=0;
    }


}
