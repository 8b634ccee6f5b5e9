using System.Runtime.InteropServices;

/// <summary>
/// コマンド送信イベント。CmdStream.WriteCmdへ渡す
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
public delegate bool WriteCmdEvt([MarshalAs(UnmanagedType.U1)] bool bRespBin, string text);
