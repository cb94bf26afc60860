/*
 * Supplies the option lists for audio output: bit rate, sample rate and channels. It also exposes
 * a duration string read from shared state in Utils.C. Each list getter builds a new fixed list on
 * every read, overwriting anything assigned through its setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Converter4Video.ViewModel
{
    class ParamsModelForMp3
    {
        /// <summary>
        /// The type passed to the constructor is stored and exposed but never consulted by any of
        /// the list methods.
        /// </summary>
        private string _type;
        private List<string> _bitrate, _samplerate, _channels;
        private string _durationString;

        public ParamsModelForMp3(string type)
        {
            _type = type;
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<string> Bitrate
        {
            get{_bitrate = GetBitrate(); return _bitrate;}
            set{_bitrate = value;}
        }

        public List<string> Samplerate
        {
            get { _samplerate = GetSamplerate(); return _samplerate; }
            set { _samplerate = value; }
        }

        public List<string> Channels
        {
            get { _channels = GetChannels(); return _channels; }
            set { _channels = value; }
        }

        public string DurationString
        {
            get 
            {
                // Always returns the first entry of the shared Utils.C.VideoDuration sequence,
                // overwriting any value set. ElementAt throws if that sequence is empty.
                _durationString = Utils.C.VideoDuration.ElementAt(0);
                return _durationString;
            }

            set 
            {
                _durationString = value;
            }
        }

         private List<string> GetBitrate()
         {
             // Both the bit-rate and sample-rate lists start with "Auto", followed by values from
             // highest to lowest.
             List<string> bitrate = new List<string>{"Auto","320 kbps", "256 kbps", "192 kbps", "128 kbps","96 kbps", "64 kbps" };
             return bitrate;
         }

         private List<string> GetSamplerate()
         {
             List<string> samplerate = new List<string>{"Auto","48000 Hz", "44100 Hz", "32000 Hz", "24000 Hz", "22050 Hz",
                                                         "16000 Hz", "12000 Hz", "11025 Hz", "8000 Hz"};
             return samplerate;
         }

         private List<string> GetChannels()
         {
            List<string> channels = new List<string>{ "Mono","Stereo" };
            return channels;
         }

    }
}
