/*
 * Protobuf record of one level's settings, looked up by the player's current level id. Tag numbers
 * 1 to 18 are the wire identity and must not be reused or renumbered. The list and array fields
 * hold the repeated values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class PassReference:ConfigBase//关卡配置
{
	[ProtoMember(1, IsRequired = true)]
	public short ID;
	[ProtoMember(2, IsRequired = true)]
	public float DayTime;//白天出现时间
	[ProtoMember(3, IsRequired = true)]
	public float NightTime;//黑夜出现时间
	[ProtoMember(4, IsRequired = true)]
	public int PassCount;//出现的鸭子个数上限
	[ProtoMember(5, IsRequired = true)]
	public short MainShootCount;//每轮可以打出的子弹数量
	[ProtoMember(6, IsRequired = true)]
	public double DuckFrequency;//出现鸭子的轮数
	[ProtoMember(7, IsRequired = true)]
	public List<int> DuckType;//出现的鸭子的种类
	[ProtoMember(8, IsRequired = true)]
	public short CoinType;//鸭子产出的主角色
	[ProtoMember(9, IsRequired = true)]
	public List<float> DuckCoinRate;//当轮鸭子出金币概率
	[ProtoMember(10, IsRequired = true)]
	public double MonsterFrequency;//出现怪物周期频率
	[ProtoMember(11, IsRequired = true)]
	public double MonsterComeRate;//产生怪物几率
	[ProtoMember(12, IsRequired = true)]
	public List<int> MonsterType;//出现怪物种类
	[ProtoMember(13, IsRequired = true)]
	public List<float> MonsterRate;//出现怪物概率
	[ProtoMember(14, IsRequired = true)]
	public int MinVelo;
    [ProtoMember(15, IsRequired = true)]
    public int MaxVelo;
	/// <summary>
	/// DuckObj.CreateDuck adds this to every duck's base Life for this level.
	/// </summary>
	[ProtoMember(16, IsRequired = true)]
	public int AddDuckLife;
	[ProtoMember(17, IsRequired = true)]
	public string[] Tips;
	[ProtoMember(18, IsRequired = true)]
	public int AddMonsterLife;
}
