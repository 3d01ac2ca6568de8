/*
 * Protobuf record of one duck type: speed, scare value, icon, life, and coin and feather rewards.
 * ProtoMember numbers are the wire identity and must stay fixed for existing data.
 */
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class DuckReference:ConfigBase
{
	[ProtoMember(1, IsRequired = true)]
	public short ID;
	[ProtoMember(2, IsRequired = true)]
	public double Velocity;
	[ProtoMember(3, IsRequired = true)]
	public short ScareValue;
	[ProtoMember(4, IsRequired = true)]
	public string IconPath;
	[ProtoMember(5, IsRequired = true)]
	public int Life;
	[ProtoMember(6, IsRequired = true)]
	public int Coin;
	[ProtoMember(7, IsRequired = true)]
	public int Feather;
}
