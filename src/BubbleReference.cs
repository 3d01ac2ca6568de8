/*
 * Protobuf record of one bubble type: config id, fall speed and the coins awarded when it is hit.
 */
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class BubbleReference:ConfigBase
{
	[ProtoMember(1, IsRequired = true)]
	public int ID;
	[ProtoMember(2, IsRequired = true)]
	public double Speed;
	[ProtoMember(3, IsRequired = true)]
	public int Coincount;

}
