using System.Windows;
using System.Windows.Media;

using Utilities;

namespace DrawToolsLib
{
    public class TAudio : TBasicAnalogObject
    {
        /// <summary>
        /// Entries follow the order of TAudioType.
        /// </summary>
        private static readonly string[] colorStr = { "AudioTypeSpeaker", "AudioTypeMicrophone", "AudioTypeEarphones" };


        private TAudioType audioType;
        public enum TAudioType { speaker, microphone, earphones };
        public TAudio() 
            : base(TObjectTypeEnum.audioObject, OutlineStore.Audio.normalizedAudioOutline0) { Initialise(TAudioType.speaker); }
        public TAudio(TBasicObjectId _objId, Point _anchorPt, double _lineSize,
            Color _fg, Color _bg, double _scale, double _angle, TDeviceOutline _outline,
        string _name, int _id, double _value, TFontStoreReference _fntStoreRef, TAudioType _audioType, TBasicObjects _oldAdornments)
            : base(TObjectTypeEnum.audioObject, _objId, _anchorPt, _lineSize,
                _fg, _bg, _scale, _outline, _angle, TUpdateOutline.enableUpdateOutline, _name, _id, _value, _fntStoreRef, _oldAdornments) 
        { Initialise(_audioType); }        

        /// <summary>
        /// The copy keeps the audio type of the source.
        /// </summary>
        private TAudio(TAudio other) : base(other) {  Initialise(other.AudioType); }
        private void Initialise(TAudioType _audioType) { AudioType = _audioType; }
        public override TBasicObject CopyOf() { return new TAudio(this); }

        public TAudioType AudioType { get { return audioType; } set { audioType = value; } }

        public override string ObjectTypeStr()
        { return "TAudio"; }

        public override char ObjectTypeChar() { return 'A'; }

        /// <summary>
        /// The enum value indexes staticOutlineInfo, so the order of TAudioType must match that
        /// table's order.
        /// </summary>
        public override TNormalizedOutlineStruct NormalizedOutlineInfo()
        { return new TNormalizedOutlineStruct(OutlineStore.Audio.staticOutlineInfo[(int)AudioType]); }

        /// <summary>
        /// Fields are written in the order Input reads them: basic object, audio type as an int,
        /// then analog data.
        /// </summary>
        public override void Output(ref ctostream oStream)
        {
            OutputTBasicObject(ref oStream);
            oStream.Output((int)AudioType);
            oStream.OutputWithNoSpace(' ');
            OutputTBasicAnalogObject(ref oStream);

            oStream.OutputNewLine();
            OutputAdornmentsAndNodes(ref oStream);
            oStream.OutputNewLine();
        }

        // DeviceOutline is recalculated when reading otherwise you have to output too much!
        public override void Input(ref ctistream iStream)
        {
            InputWithoutObjectType(ref iStream,TObjectTypeEnum.audioObject);
            int itmp = 0;
            iStream.Input(ref itmp);
            // The cast is not range-checked. The value then indexes staticOutlineInfo, so a value
            // outside that table throws.
            AudioType = (TAudioType)itmp;
            // The outline is rebuilt from the audio type rather than read from the stream.
            DeviceOutline
                = new TDeviceOutline(OutlineStore.Audio.staticOutlineInfo[(int)AudioType].outline);
            InputBasicAnalogObject(ref iStream);
        }

        /// <summary>
        /// Convert a ToolType to the value returned by this Device
        /// </summary>
        public static TAudioType Convert(DrawToolsLib.ToolType _tt)
        {
            // Audio tool types are numbered in enum order, from 91 upwards. For example, tool
            // value 92 gives 92 - 91 = 1, which is microphone. Other tool values give an undefined
            // TAudioType.
            int index = (int)_tt - (int)ToolType.firstAudioTool;
            DrawToolsLib.TAudio.TAudioType retValue = (DrawToolsLib.TAudio.TAudioType)index;
            return retValue;
        }
    }
}
