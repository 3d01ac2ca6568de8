/*
 * Protobuf record of one obstacle type: name, speed, life, money reward and a nested Point2
 * warning position.
 */
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class ObstacleReference:ConfigBase
{
	[ProtoMember(1, IsRequired = true)]
	public short ID;
	[ProtoMember(2, IsRequired = true)]
	public string Name;
	[ProtoMember(3, IsRequired = true)]
	public double Speed;
	[ProtoMember(4, IsRequired = true)]
	public int Life;
	[ProtoMember(5, IsRequired = true)]
	public int Money;
	[ProtoMember(6, IsRequired = true)]
	public Point2 WarningPos;
}
