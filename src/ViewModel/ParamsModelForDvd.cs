/*
 * Supplies fixed DVD video and audio parameter lists, each rebuilt on every read, plus the first
 * entry of C.VideoDuration as duration text.
 */
using System.Collections.Generic;
using System.Linq;
using Converter4Video.Utils;

namespace Converter4Video.ViewModel
{
    class ParamsModelForDvd
    {
        private List<string> _videoParams;
        public List<string> VideoParams
        {
            set { _videoParams = value; }
            get 
            {
                _videoParams = GetVideoParams();
                return _videoParams; 
            }
        }

        private List<string> _audioParams;
        public List<string> AudioParams
        {
            set { _audioParams = value; }
            get 
            { 
                _audioParams = GetAudioParams();
                return _audioParams; 
            }
        }

        private string _durationString;
        public string DurationString
        {
            set { _durationString = value; }
            get
            {
                // The first element is read on every get, overwriting any value set earlier.
                // C.VideoDuration must hold at least one element, since ElementAt(0) throws
                // ArgumentOutOfRangeException on an empty sequence.
                _durationString = C.VideoDuration.ElementAt(0);
                return _durationString;
            }
        }

        private List<string> GetVideoParams()
        {
            // These are display strings only, with the column spacing built into the text.
            List<string> tmp = new List<string>()
            {
                "PAL    720x576   25 fps",
                "NTSC    720x480   25 fps"
            };
            return tmp;
        }

        private List<string> GetAudioParams()
        {
            List<string> tmp = new List<string>()
            {
                "AC3,    256 kbps,   Stereo",
                "AC3,    256 kbps,   Mono"
            };
            return tmp;
        }
    }
}
