//================================================
// 受信した加速度・角速度・ADデータ
//================================================
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Samples held as nine parallel lists, one record per index. Each method holds the Monitor on this
/// instance, so a record is added or removed in all lists together.
/// </summary>
public class dataReceiveAgebCmd{
	public List<int> time;
	public List<int> AX;
	public List<int> AY;
	public List<int> AZ;
	public List<int> GX;
	public List<int> GY;
	public List<int> GZ;
	public List<int> AD1;
	public List<int> AD2;
	///--------------------------------
	/// 初期化
	public void init(){
		// Replaces the lists rather than clearing them, so a list reference taken earlier keeps
		// its old contents.
		Monitor.Enter(this);
		this.time = new List<int>();
		this.AX = new List<int>();
		this.AY = new List<int>();
		this.AZ = new List<int>();
		this.GX = new List<int>();
		this.GY = new List<int>();
		this.GZ = new List<int>();
		this.AD1 = new List<int>();
		this.AD2 = new List<int>();
		Monitor.Exit(this);
	}
	///--------------------------------
	/// リストデータ消去
	public void delList(int iSize){
		Monitor.Enter(this);
		// Drops the oldest iSize records. An iSize larger than the count throws ArgumentException
		// at this first RemoveRange, before any list changes.
		time.RemoveRange(0 , iSize);
		AX.RemoveRange(0 , iSize);
		AY.RemoveRange(0 , iSize);
		AZ.RemoveRange(0 , iSize);
		GX.RemoveRange(0 , iSize);
		GY.RemoveRange(0 , iSize);
		GZ.RemoveRange(0 , iSize);
		AD1.RemoveRange(0 , iSize);
		AD2.RemoveRange(0 , iSize);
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
		AD1.Clear();
		AD2.Clear();
		Monitor.Exit(this);
	}
	///--------------------------------
	/// リストデータ追加（AgebCmd.OnOneRecordの並び：角速度、加速度、AD）
	public void addData(uint iTime,
						Int16 iGX,
						Int16 iGY,
						Int16 iGZ,
						Int16 iAX,
						Int16 iAY,
						Int16 iAZ,
						Int16 iAD1,
						Int16 iAD2
						){
		Monitor.Enter(this);
		// In the default unchecked context, a time above int.MaxValue wraps to a negative number.
		time.Add(( int ) iTime);
		// Values are taken in argument order, with the G values first, not in the order the fields
		// are declared.
		GX.Add(iGX);
		GY.Add(iGY);
		GZ.Add(iGZ);
		AX.Add(iAX);
		AY.Add(iAY);
		AZ.Add(iAZ);
		AD1.Add(iAD1);
		AD2.Add(iAD2);
		Monitor.Exit(this);
	}
}
