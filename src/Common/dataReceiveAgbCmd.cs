//================================================
// 受信した加速度データ
// 2012/11/27
//================================================
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Seven parallel lists hold one sample per index: time plus three A axes and three G axes. The
/// constructor leaves them null, so init must run before any other method.
/// </summary>
public class dataReceiveAgbCmd{
	public List<int> time;
	public List<int> AX;
	public List<int> AY;
	public List<int> AZ;
	public List<int> GX;
	public List<int> GY;
	public List<int> GZ;
	///--------------------------------
	/// コンストラクタ
	public dataReceiveAgbCmd(){}
	///--------------------------------
	/// 初期化
	public void init(){
		// Every method that changes the lists locks this instance, so callers that lock the same
		// object see the lists in a consistent state.
		Monitor.Enter(this);
		this.time = new List<int>();
		this.AX = new List<int>();
		this.AY = new List<int>();
		this.AZ = new List<int>();
		this.GX = new List<int>();
		this.GY = new List<int>();
		this.GZ = new List<int>();
		Monitor.Exit(this);
	}
	///--------------------------------
	/// リストデータ消去
	public void delList(int iSize){
		Monitor.Enter(this);
		// Trims the oldest iSize entries from every list; RemoveRange throws if iSize exceeds a
		// list's count.
		time.RemoveRange(0 , iSize);
		AX.RemoveRange(0 , iSize);
		AY.RemoveRange(0 , iSize);
		AZ.RemoveRange(0 , iSize);
		GX.RemoveRange(0 , iSize);
		GY.RemoveRange(0 , iSize);
		GZ.RemoveRange(0 , iSize);
		Monitor.Exit(this);
	}
	///--------------------------------
	/// リストクリア
	public void clrList(){
		Monitor.Enter(this);
		time.Clear();
		AX.Clear();
		AY.Clear();
		AZ.Clear();
		GX.Clear();
		GY.Clear();
		GZ.Clear();
		Monitor.Exit(this);
	}
	///--------------------------------
	/// リストデータ追加
	public void addData(uint iTime,
						Int16 iAX,
						Int16 iAY,
						Int16 iAZ,
						Int16 iGX,
						Int16 iGY,
						Int16 iGZ
						){
		Monitor.Enter(this);
		// The unsigned time is cast to int.
		time.Add(( int ) iTime);
		AX.Add(iAX);
		AY.Add(iAY);
		AZ.Add(iAZ);
		GX.Add(iGX);
		GY.Add(iGY);
		GZ.Add(iGZ);
		Monitor.Exit(this);
	}
	///--------------------------------
	/// Getter
	public dataReceiveAgbCmd getData(){
		// Returns this same instance rather than a copy.
		return this;
	}

}
