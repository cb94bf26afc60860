/*
 * Describes one format's conversion options: a title derived from the format name, plus its option
 * lists. Every list property builds a new fixed list on each read, so values assigned through the
 * setters are replaced on the next read. The codec lists are looked up from FormatType, which is
 * compared as given, without any change of case. Unlike the expert dialog's lists, the numeric
 * entries here carry unit text such as Hz, kbps and fps.
 */
using System;
using System.Collections.Generic;

namespace Converter4Video.ViewModel
{
    class ParamsModelForFormats
    {
        /// <summary>
        /// This is kept exactly as passed to the constructor, and the codec lookups depend on its
        /// case.
        /// </summary>
        public string FormatType { get; set; }

        public string TitleType { get; set; }

        /// <summary>
        /// formatType must be non-null because ToUpper is called on it. For example, "Mp4" gives
        /// TitleType "MP4-Konvertierung", while FormatType keeps "Mp4" for the codec lookups.
        /// </summary>
        public ParamsModelForFormats(string formatType)
        {
            TitleType = formatType.ToUpper() + "-Konvertierung";
            FormatType = formatType;
        }

        private List<string> _defaultSizes;
        public List<string> DefaultSizes
        {
            set { _defaultSizes = value; }
            get
            {
                _defaultSizes = GetDefaultSizes();
                return _defaultSizes;
            } 
        }

        private List<string> _frameRate;
        public List<string> FrameRate
        {   
            set { _frameRate = value; }
            get
            {
                _frameRate = GetFrameRate();
                return _frameRate;
            }
        }

        private List<string> _bitRate;
        public List<string> BitRate
        {
            set { _bitRate = value; }
            get
            {
                _bitRate = GetBitRate();
                return _bitRate;
            }
        }

        private List<string> _channels;
        public List<string> Channels
        {
            set { _channels = value; }
            get
            {
                _channels = GetChannels();
                return _channels;
            }
        }

        private List<string> _sampleRate;
        public List<string> SampleRate
        {
            set { _sampleRate = value; }
            get
            {
                _sampleRate = GetSampleRate();
                return _sampleRate;
            }
        }

        private List<string> _audioBitRate;
        public List<string> AudioBitRate
        {
            set { _audioBitRate = value; }
            get
            {
                _audioBitRate = GetAudioBitRate();
                return _audioBitRate;
            }
        }

        private List<string> _videoCodecs;
        public List<string> VideoCodecs
        {
            set { _videoCodecs = value; }
            get
            {
                // FormatType is passed unchanged, so it must match the capitalised keys in
                // GetVideoCodecs exactly; "mp4" or "MP4" yields an empty list.
                _videoCodecs = GetVideoCodecs(FormatType);
                return _videoCodecs;
            }
        }

        private List<string> _audioCodecs;
        public List<string> AudioCodecs
        {
            set { _audioCodecs = value; }
            get
            {
                // This has the same exact-case requirement as VideoCodecs.
                _audioCodecs = GetAudioCodecs(FormatType);
                return _audioCodecs;
            } 
        }

        #region Behavior of comboBoxes

        private List<string> GetChannels()
        {
            List<string> tmp = new List<string>()
            {
                "Mono",
                "Stereo",
            };
            return tmp;
        }

        private List<string> GetSampleRate()
        {
            // The non-numeric first entry comes before the rates, which descend and carry an " Hz"
            // suffix.
            List<string> tmp = new List<string>()
            {
                "Wie Quelldatei",
                "96000 Hz",
                "48000 Hz",
                "44100 Hz",
                "32000 Hz",
                "24000 Hz",
                "22050 Hz",
                "16000 Hz",
                "12000 Hz",
                "11025 Hz"
            };
            return tmp;
        }

        private List<string> GetAudioBitRate()
        {
            // The rates descend, and each carries a " kbps" suffix.
            List<string> tmp = new List<string>()
            {
                "768 kbps",
                "320 kbps",
                "288 kbps",
                "256 kbps",
                "224 kbps",
                "192 kbps",
                "160 kbps",
                "128 kbps"
            };
            return tmp;
        }

        private List<string> GetBitRate()
        {
            // Only two non-numeric choices are offered, with no numeric rates, unlike the expert
            // dialog's list.
            List<string> tmp = new List<string>()
            {
                "Auto",
                "Benutzerdefiniert",

            };
            return tmp;
        }

        private List<string> GetFrameRate()
        {
            // This list includes "59 fps" and the non-integer "29.97 fps", and it opens with the
            // same non-numeric entry as the sample-rate list. The expert dialog's frame-rate list
            // has none of these three.
            List<string> tmp = new List<string>()
            {   
                "Wie Quelldatei",
                "60 fps",
                "59 fps",
                "50 fps",
                "30 fps",
                "29.97 fps",
                "25 fps",
                "15 fps",
                "12 fps",
            };
            return tmp;
        }

        private List<string> GetDefaultSizes()
        {
            // This is identical to the expert dialog's size list; each resolution is part of its
            // display string rather than a separate value.
            List<string> tmp = new List<string>()
            {
                "Wie Quelldatei",
                "HD 1920 x 1080",
                "HD 1280 x 720",
                "DVD 720 x 576",
                "TV 640 x 480",
                "Mobile 320 x 240"
            };
            return tmp;
        }

        /// <summary>
        /// The table is the same as ExpertsConversionViewModel.GetVideoCodecs, but it is keyed by
        /// capitalised names such as "Avi" or "Gp3". The match is case-sensitive, and an unlisted
        /// name returns an empty list. The parentheses around each case label do not change the
        /// match.
        /// </summary>
        private List<string> GetVideoCodecs(string format)
        {
            List<string> tmp = new List<string>();
            switch (format)
            {
                case ("Avi"):
                    tmp.Add("H.264");
                    tmp.Add("XVID");
                    tmp.Add("MPEG4");
                    break;
                case ("Wmv"):
                    tmp.Add("VC1");
                    tmp.Add("WMV3");
                    break;
                case ("Mpeg"):
                    tmp.Add("MPEG1");
                    tmp.Add("MPEG2");
                    break;
                case ("Mp4"):
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case ("Gp3"):
                    tmp.Add("H.263");
                    tmp.Add("MPEG4");
                    break;
                case ("Mkv"):
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case ("Flv"):
                    tmp.Add("H.264");
                    tmp.Add("FLV");
                    break;
                case ("Swf"):
                    tmp.Add("FLV");
                    break;
                case ("Rm"):
                    tmp.Add("Real video 10");
                    tmp.Add("Real video 9");
                    break;
                case ("Mov"):
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case ("M4v"):
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case ("F4v"):
                    tmp.Add("H.263");
                    tmp.Add("MPEG4");
                    break;
            }
            return tmp;
            
        }

        /// <summary>
        /// This mirrors ExpertsConversionViewModel.GetAudioCodecs with capitalised keys. For
        /// example, "Mkv" yields MP3, AAC, AC3 and FLAC in that order, while "M4v" yields only AC3.
        /// </summary>
        private List<string> GetAudioCodecs(string format)
        {
            List<string> tmp = new List<string>();
            switch (format)
            {
                case ("Avi"):
                    tmp.Add("MP3");
                    tmp.Add("AC3");
                    tmp.Add("PCM");
                    break;
                case ("Wmv"):
                    tmp.Add("WMA");
                    break;
                case ("Mpeg"):
                    tmp.Add("MP2");
                    tmp.Add("MP3");
                    break;
                case ("Mp4"):
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    tmp.Add("AC3");
                    break;
                case ("Gp3"):
                    tmp.Add("AAC");
                    tmp.Add("AMR");
                    break;
                case ("Mkv"):
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    tmp.Add("AC3");
                    tmp.Add("FLAC");
                    break;
                case ("Flv"):
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    break;
                case ("Swf"):
                    tmp.Add("MP3");
                    break;
                case ("Mov"):
                    tmp.Add("PCM");
                    tmp.Add("MP3");
                    tmp.Add("AMR");
                    break;
                case ("Rm"):
                    tmp.Add("Real Audio");
                    break;
                case ("F4v"):
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    break;
                case ("M4v"):
                    tmp.Add("AC3");
                    break;
            }

            return tmp;
        }

        #endregion
    }
}
