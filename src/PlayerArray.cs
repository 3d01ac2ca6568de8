/*
 * Protobuf wrapper carrying a list of PlayerReference records as field 1.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using ProtoBuf;

[ProtoContract]
public class PlayerArray
{
	[ProtoMember(1, IsRequired = true)]
	public List<PlayerReference> playerArr;
}
