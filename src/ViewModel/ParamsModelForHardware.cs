/*
 * Offers fixed lists of choices for converting video to a hardware target: device models, video
 * and audio codecs, frame rates, bit rates, channels and sample rates. The device-dependent lists
 * (models and both codec lists) are picked by a string switch on the hardware type given to the
 * constructor. The other lists are the same for every type. Each getter builds a new list on every
 * read and stores it in its backing field, so nothing is cached between reads.
 */
using System.Collections.Generic;

namespace Converter4Video.ViewModel
{
    class ParamsModelForHardware
    {
        /// <summary>
        /// Key that selects the device-dependent lists. It is compared exactly and case-sensitively
        /// against the switch cases below.
        /// </summary>
        private string _hardwareType;
        /// <summary>
        /// Backing fields for the list properties. Every getter overwrites its field before
        /// returning it, so a list assigned through a setter is replaced on the next read.
        /// </summary>
        private List<string> _hardwareModels, _frameRate, _bitRate, _channels, _sampleRate, _audioBitRate, _audioCodecs, _videoCodecs;

        public ParamsModelForHardware(string hardwareType)
        {
            _hardwareType = hardwareType;
        }

        public string HardwareType
        {
            get{return _hardwareType;}
            set{_hardwareType = value;}
        }

        public List<string> HardwareModels
        {
            // Rebuilds from the current type on each read. If HardwareType changes, the next read
            // reflects it, and an unknown or null type yields null.
            get { _hardwareModels = GetHardwareModels(_hardwareType); return _hardwareModels; }
            set {_hardwareModels = value;}
        }

        public List<string> FrameRate
        {
            get { _frameRate = GetFrameRate(); return _frameRate; }
            set { _frameRate = value;}
        }

        public List<string> BitRate
        {
            get { _bitRate = GetBitRate(); return _bitRate; }
            set { _bitRate = value;}
        }

        public List<string> Channels
        {
            get { _channels = GetChannels(); return _channels; }
            set { _channels = value;}
        }

        public List<string> SampleRate
        {
            get { _sampleRate = GetSampleRate(); return _sampleRate; }
            set { _sampleRate = value;}
        }

        public List<string> AudioBitRate
        {
            get { _audioBitRate = GetAudioBitRate(); return _audioBitRate; }
            set { _audioBitRate = value;}
        }

        public List<string> AudioCodecs
        {
            // The codec getters read the HardwareType property while HardwareModels reads the
            // field directly. Both resolve to the same stored string.
            get { _audioCodecs = GetAudioCodecs(HardwareType); return _audioCodecs; }
            set { _audioCodecs = value;}
        }

        public List<string> VideoCodecs
        {
            get { _videoCodecs = GetVideoCodecs(HardwareType); return _videoCodecs; }
            set { _videoCodecs = value;}
        }

        /// <summary>
        /// Maps a hardware type to its model names. A string that matches none of the seven cases,
        /// including null, leaves models null, so callers must handle a null list.
        /// </summary>
        List<string> GetHardwareModels(string hardware)
        {
            List<string> models =null;
            // A switch on a string matches ordinally, so a different casing or stray whitespace
            // falls through every case.
            switch (hardware)
            {
                case ("Samsung"):
                    models = new List<string>{ "Galaxy Pocket Plus", "Galaxy S3", "Galaxy Note", 
                                               "Galaxy Gio", "Galaxy S2", "Galaxy Ace", "Galaxy Express",
                                               "Galaxy Fame", "Star", "Ativ S", "Galaxy Nexus",
                                               "Galaxy Tab", "Ativ Tab"
                    };
                    break;
                case ("Blackberry"):
                    models = new List<string>{"Z 10", "Curve", "Bold", "Torch", "Pearl", "Storm", "7730", "Play Book"};
                    break;
                case ("Nokia"):
                    models = new List<string> { "Lumia", "Asha","Pure View", "700","C 3-00", "C 6,7",  "X 6,7","E-Serie", "N-Serie"};
                    break;
                case ("Sony"):
                    models = new List<string> { "PSP", "PSP Vita", "PS 3", "XPeria", "XPeria Tablet" };
                    break;
                case ("Xbox"):
                    models = new List<string> { "HD 1080p", "HD 720p", "480p" };
                    break;
                case("Apple"):
                    models = new List<string> { "iPad 3", "iPad Mini","iPad 1, 2", "iPhone 5", "iPhone 4, 4S", "iPhone 1-3GS", 
                                                "iPod Touch", "iPod Nano","iPod Classic", "Apple TV"};
                    break;
                case("Android"):
                    // For this type the entries are screen resolutions rather than model names.
                    // Several start with a space, so any code matching a selection against them
                    // must compare the exact text.
                    models = new List<string> { "1920 x 1200", "1280 x 800", "1280 x 720", "1024 x 768", "1024 x 600", " 960 x 540", " 800 x 600",
                                                           " 854 x 480", " 800 x 480"," 640 x 480"," 480 x 320"," 320 x 240"};
                    break;
            }
            return models;
        }

        /// <summary>
        /// Returns the video codecs for a type, or null for a type outside the seven cases. Only
        /// one case offers more than one codec.
        /// </summary>
        List<string> GetVideoCodecs(string hardware)
        {
            List<string> codecs = null;
            switch (hardware)
            {
                case("Android"):
                    codecs = new List<string>{"MPEG4"};
                    break;
                case("Apple"):
                    codecs = new List<string>{"H.264"};
                    break;
                case("Sony"):
                    codecs = new List<string> { "H.264" };
                    break;
                case("Xbox"):
                    codecs = new List<string> { "WMV3"};
                    break;
                case("Samsung"):
                    codecs = new List<string> { "H.264", "MPEG4"};
                    break;
                case("Nokia"):
                    codecs = new List<string> { "MPEG4" };
                    break;
                case("Blackberry"):
                    codecs = new List<string> { "H.264" };
                    break;
            }

            return codecs;
        }

        /// <summary>
        /// Returns the audio codecs for a type, again null when no case matches. Every case gives a
        /// single entry.
        /// </summary>
        List<string> GetAudioCodecs(string hardware)
        {
            List<string> codecs = null;
            switch (hardware)
            {
                case("Android"):
                    codecs = new List<string>{"AAC"};
                    break;
                case("Apple"):
                    codecs = new List<string>{"AAC"};
                    break;
                case("Sony"):
                    codecs = new List<string>{"AAC"};
                    break;
                case("Xbox"):
                    codecs = new List<string>{"WMA Pro"};
                    break;
                case ("Samsung"):
                    codecs = new List<string>{"AAC"};
                    break;
                case ("Nokia"):
                    codecs = new List<string>{"AAC"};
                    break;
                case ("Blackberry"):
                    codecs = new List<string> { "AAC" };
                    break;
            }

            return codecs;
        }

        /// <summary>
        /// The lists from here on take no hardware argument, so they are identical for every type.
        /// </summary>
        List<string> GetChannels()
        {
           List<string> channels = new List<string>{ "Mono", "Stereo"};
            return channels;
        }

        List<string> GetSampleRate()
        {
            // The first entry is a non-numeric choice placed before numeric rates, which run from
            // highest to lowest (96000 Hz down to 11025 Hz).
            List<string> samplerate = new List<string>{ "Wie Quelldatei", "96000 Hz", "48000 Hz", "44100 Hz", "32000 Hz", "24000 Hz", "22050 Hz",
                                                         "16000 Hz", "12000 Hz", "11025 Hz"};
            return samplerate;
        }

        List<string> GetAudioBitRate()
        {
            List<string> bitrate = new List<string>{"768 kbps", "320 kbps", "288 kbps", "256 kbps", "224 kbps", "192 kbps", "160 kbps", "128 kbps"};
            return bitrate;
        }

        List<string> GetBitRate()
        {
            // Both entries are non-numeric choices rather than actual rates.
            List<string> bitrate = new List<string>{ "Auto", "Benutzerdefiniert" };
            return bitrate;
        }

        List<string> GetFrameRate()
        {
            // As with the sample rates, a non-numeric first entry precedes frame rates ordered
            // from high to low, 60 fps down to 12 fps.
            List<string> framerate = new List<string> { "Wie Quelldatei","60 fps", "59 fps", "50 fps", "30 fps", "29.97 fps", "25 fps","15 fps", "12 fps" };
            return framerate;
        }

    }
    
}
