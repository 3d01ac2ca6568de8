/*
 * Protobuf record of one equipment level: wait time, bullet and continue counts, speed and upgrade
 * cost, keyed by tag numbers 1 to 6.
 */
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class EquipReference:ConfigBase
{
	[ProtoMember(1, IsRequired = true)]
	public int ID;
	[ProtoMember(2, IsRequired = true)]
	public double WaitTime;
	[ProtoMember(3, IsRequired = true)]
	public short BulletCount;
	[ProtoMember(4, IsRequired = true)]
	public short ContinueCount;
	[ProtoMember(5, IsRequired = true)]
	public double Speed;
	[ProtoMember(6, IsRequired = true)]
	public int UpgradeCost;
};
