
/// <summary>
/// コマンド送信イベント。CmdStream.WriteCmdへ渡す
/// </summary>
public delegate bool WriteCmdEvt(bool bRespBin, string text);
