/*
 * Protobuf record linking a reward id and combo count to a prop id and quantity; ComboReward reads
 * ProID and PropCount.
 */
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class PropRewardReference
{
	[ProtoMember(1, IsRequired = true)]
	public int ID;
	[ProtoMember(2, IsRequired = true)]
	public int Combo;
	[ProtoMember(3, IsRequired = true)]
	public int ProID;
	[ProtoMember(4, IsRequired = true)]
	public int PropCount;

}
