/*
 * Holds the file version, terminal type and recording mode of a cut clip. The CutVideoKihonInfo
 * constructor copies these three values from the source VideoInfo.
 */
using DataLibrary.Db.Types;
using System;

namespace DataLibrary.Pictures.Types
{
    [Serializable]
    public class CutVideoSettingInfo
    {
        private string fileVersion = "";
        private TerminalType terminalType;
        private CommonConst.RecMode recMode;

        public string FileVersion { get => this.fileVersion; set => this.fileVersion = value; }
        public TerminalType TerminalType { get => this.terminalType; set => this.terminalType = value; }
        public CommonConst.RecMode RecMode { get => this.recMode; set => this.recMode = value; }
    }
}
