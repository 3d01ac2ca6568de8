/*
 * Protobuf records for flight paths: each path has a start point and a list of waypoints, both as
 * the float Point2 message below.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class PathReference:ConfigBase
{
	[ProtoMember(1, IsRequired = true)]
	public short ID;
	[ProtoMember(2, IsRequired = true)]
	public Point2 StartPos;
	[ProtoMember(3, IsRequired = true)]
	public List<Point2> MainPoint;
}

[ProtoContract]
public class Point2
{
    [ProtoMember(1, IsRequired = true)]
    public float x;
    [ProtoMember(2, IsRequired = true)]
    public float y;
}
