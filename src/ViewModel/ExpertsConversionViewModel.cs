/*
 * Supplies the option lists for the expert conversion dialog and runs its convert and cancel
 * commands. Each list property builds a new list from a fixed set on every read, and the two codec
 * lists follow the current C.FormatType, lower-cased before the lookup. The convert command is
 * enabled only while C.SelectedQuality is non-empty. When it runs, it reads the chosen values from
 * the combo boxes of the Grid passed as its parameter. It hands them, with format, quality and
 * C.CheckedVideo, to Handlers.MainHandler.OnExpertsConvert, then clears the quality, turns
 * C.IsExpertsSettingsOn off and closes the dialog. Cancel does the same clearing without
 * converting, after repainting the controls in Controls.QualityView.AllQualityControls.
 */
using System;
using System.Collections.Generic;
using AbSettings;
using Converter4Video.Utils;
using System.Windows.Input;
using System.Windows.Controls;
using Converter4Video.Controls;
using System.Windows.Media;

namespace Converter4Video.ViewModel
{
    class ExpertsConversionViewModel : ViewModelBase
    {
        #region Defining Properties/Controls

        private List<string> _defaultSizes;
        /// <summary>
        /// Like every list property in this class, the getter rebuilds the list on each read and
        /// stores it in the field. A list assigned through the setter is therefore replaced on the
        /// next read, and each read returns a new list instance.
        /// </summary>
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
                // FormatType is lower-cased so that "MP4" and "Mp4" both match the "mp4" case.
                // C.FormatType must be non-null whenever this property is read, because ToLower is
                // called on it.
                _videoCodecs = GetVideoCodecs(C.FormatType.ToLower());
                return _videoCodecs;
            }
        }

        private List<string> _audioCodecs;
        public List<string> AudioCodecs
        {
            set { _audioCodecs = value; }
            get
            {
                // Uses the same lower-casing as VideoCodecs. A format with no matching case gives
                // an empty list.
                _audioCodecs = GetAudioCodecs(C.FormatType.ToLower());
                return _audioCodecs;
            }
        }

        #endregion

        #region Behavior of programmed Controls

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
            // The first entry is non-numeric. The rest are plain numbers in descending order, with
            // no unit text, unlike the " Hz" entries in ParamsModelForFormats.
            List<string> tmp = new List<string>()
            {
                "Wie Quelldatei",
                "96000",
                "48000",
                "44100",
                "32000",
                "24000",
                "22050",
                "16000",
                "12000",
                "11025"
            };
            return tmp;
        }

        private List<string> GetAudioBitRate()
        {
            // These are descending numeric strings with no unit suffix, while the matching list in
            // ParamsModelForFormats appends " kbps".
            List<string> tmp = new List<string>()
            {
                "768",
                "320",
                "288",
                "256",
                "224",
                "192",
                "160",
                "128"
            };
            return tmp;
        }

        private List<string> GetBitRate()
        {
            // "Auto" comes first, then numbers in ascending order, the reverse of the descending
            // audio and frame-rate lists.
            List<string> tmp = new List<string>()
            {
                "Auto",
                "500",
                "1200",
                "2000",
                "3200",
                "5000",
                "5200"
            };
            return tmp;
        }

        private List<string> GetFrameRate()
        {
            // Only integer rates are offered here, and there is no non-numeric first entry as in
            // the size and sample-rate lists.
            List<string> tmp = new List<string>()
            {   
                "60",
                "50",
                "30",
                "29",
                "25",
                "15",
                "12",
            };
            return tmp;
        }

        private List<string> GetDefaultSizes()
        {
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
        /// Maps a lower-case format key to video codec names through an exact, case-sensitive
        /// switch. An unlisted key, or "MP4" passed without lowering, leaves the list empty rather
        /// than failing. Several keys share a result: mp4, mkv, mov and m4v all yield H.264
        /// followed by MPEG4, in the order the entries are added.
        /// </summary>
        private List<string> GetVideoCodecs(string format)
        {
            List<string> tmp = new List<string>();
            switch (format)
            {
                case "avi":
                    tmp.Add("H.264");
                    tmp.Add("XVID");
                    tmp.Add("MPEG4");
                    break;
                case "wmv":
                    tmp.Add("VC1");
                    tmp.Add("WMV3");
                    break;
                case "mpeg":
                    tmp.Add("MPEG1");
                    tmp.Add("MPEG2");
                    break;
                case "mp4":
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case "gp3":
                    tmp.Add("H.263");
                    tmp.Add("MPEG4");
                    break;
                case "mkv":
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case "flv":
                    tmp.Add("H.264");
                    tmp.Add("FLV");
                    break;
                case "swf":
                    tmp.Add("FLV");
                    break;
                case "rm":
                    tmp.Add("Real video 10");
                    tmp.Add("Real video 9");
                    break;
                case "mov":
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case "m4v":
                    tmp.Add("H.264");
                    tmp.Add("MPEG4");
                    break;
                case "f4v":
                    tmp.Add("H.263");
                    tmp.Add("MPEG4");
                    break;
            }
            return tmp;
      
        }

        /// <summary>
        /// Uses the same lookup scheme as GetVideoCodecs, with its own table. Its twelve keys are
        /// exactly the twelve in GetVideoCodecs, so a format gets either both codec lists or two
        /// empty ones. For example, "mkv" yields MP3, AAC, AC3 and FLAC.
        /// </summary>
        private List<string> GetAudioCodecs(string format)
        {
            List<string> tmp = new List<string>();
            switch (format)
            {
                case "avi":
                    tmp.Add("MP3");
                    tmp.Add("AC3");
                    tmp.Add("PCM");
                    break;
                case "wmv":
                    tmp.Add("WMA");
                    break;
                case "mpeg":
                    tmp.Add("MP2");
                    tmp.Add("MP3");
                    break;
                case "mp4":
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    tmp.Add("AC3");
                    break;
                case "gp3":
                    tmp.Add("AAC");
                    tmp.Add("AMR");
                    break;
                case "mkv":
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    tmp.Add("AC3");
                    tmp.Add("FLAC");
                    break;
                case "flv":
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    break;
                case "swf":
                    tmp.Add("MP3");
                    break;
                case "mov":
                    tmp.Add("PCM");
                    tmp.Add("MP3");
                    tmp.Add("AMR");
                    break;
                case "rm":
                    tmp.Add("Real Audio");
                    break;
                case "f4v":
                    tmp.Add("MP3");
                    tmp.Add("AAC");
                    break;
                case "m4v":
                    tmp.Add("AC3");
                    break;
            }

            return tmp;
        }

        #endregion

        #region Command for the Conversion

        private ICommand _convertCommand;
        public ICommand ConvertCommand
        {
            get
            {
                // The command is created once on first read and cached, so later reads return the
                // same object, whose CanExecute is CanConvert.
                if (null == _convertCommand) _convertCommand = new RelayCommand(ConvertVideo, CanConvert);
                return _convertCommand;
            }
        }

        private bool CanConvert(object o)
        {
            // ConvertVideo clears the quality after converting, which makes this false again until
            // a new quality is chosen.
            return !string.IsNullOrEmpty(C.SelectedQuality);
        }

        public void ConvertVideo(object o)
        {

            // The command parameter must be the Grid that holds the option combo boxes. Any other
            // value leaves paramsGrid null, and the loop below cannot read its children.
            Grid paramsGrid = o as Grid;
            // Each value stays null when the grid has no ComboBox with the matching Name, and the
            // null is passed on to the handler.
            string videoCodec = null;
            string audioCodec = null;
            string frameRate = null;
            string channels = null;
            string videoBitRate = null;
            string sampleRate = null;
            string audioBitRate = null;

            #region Parsing o to get the chosen expert settings

            // Only direct children of the grid are scanned, so combo boxes nested inside another
            // panel are not found.
            for (int i = 0; i < paramsGrid.Children.Count; i++)
            {
                if (paramsGrid.Children[i] is ComboBox)
                {
                    ComboBox box = paramsGrid.Children[i] as ComboBox;
                    // Matching is on the control's Name and is case-sensitive: a box named
                    // "VideoBitrate" fills videoBitRate, while one named "BitRate" is ignored. A
                    // matched box must have a selection, because SelectedItem is dereferenced. For
                    // a string item such as "25", ToString returns that string unchanged.
                    switch (box.Name)
                    {
                        case "VideoCodecs":
                            videoCodec = box.SelectedItem.ToString();
                            break;
                        case "FrameRate":
                            frameRate = box.SelectedItem.ToString();
                            break;
                        case "VideoBitrate":
                            videoBitRate = box.SelectedItem.ToString();
                            break;
                        case "AudioCodecs":
                            audioCodec = box.SelectedItem.ToString();
                            break;
                        case "SampleRate":
                            sampleRate = box.SelectedItem.ToString();
                            break;
                        case "AudioBitrate":
                            audioBitRate = box.SelectedItem.ToString();
                            break;
                        case "Channels":
                            channels = box.SelectedItem.ToString();
                            break;

                    }
                }
            }
            #endregion


            // Order matters here. C.SelectedQuality is passed before it is cleared on the next
            // line, and C.FormatType is passed as stored, not lower-cased as in the codec lookups.
            Handlers.MainHandler.OnExpertsConvert(C.FormatType, C.SelectedQuality, videoCodec, frameRate, 
                                                    videoBitRate, audioCodec, channels, sampleRate, audioBitRate, 
                                                    C.CheckedVideo);
            C.SelectedQuality = null;
            C.IsExpertsSettingsOn = false;
            // The dialog is closed through Forms.ExpertsConversion.ActualWindow because the
            // command parameter here is the Grid, not the window.
            Forms.ExpertsConversion.ActualWindow.Close();
     
        }
        #endregion

        #region Command for cancelling the TaskForm

        private ICommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // No CanExecute predicate is given, so cancelling is always available.
                if (null == _cancelCommand) _cancelCommand = new RelayCommand(CancelConversion);
                return _cancelCommand;
            }
        }

        /// <summary>
        /// The parameter must be the Window to close. Unlike ConvertVideo, this never calls the
        /// conversion handler, but it clears the same two values.
        /// </summary>
        public void CancelConversion(object o)
        {
            System.Windows.Window window = o as System.Windows.Window;
            foreach (CustomizedQualityControl item in Controls.QualityView.AllQualityControls)
            {
                // Each control's rectangle gets its own new brush, parsed from the hex colour
                // string.
                item.ControlRectangle.Fill = new BrushConverter().ConvertFromString("#606060") as Brush;
            }
            C.SelectedQuality = null;
            C.IsExpertsSettingsOn = false;
            window.Close();
        }
        #endregion  
      
    }
}
