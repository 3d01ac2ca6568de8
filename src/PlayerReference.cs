using ProtoBuf;

/// <summary>
/// One leaderboard row; ranking is 0-based.
/// </summary>
[ProtoContract]
public class PlayerReference
{
	[ProtoMember(1, IsRequired = true)]
	public int ranking;
	[ProtoMember(2, IsRequired = true)]
	public string playerName;
	[ProtoMember(3, IsRequired = true)]
	public int featherCount;
	[ProtoMember(4, IsRequired = true)]
	public int dayCount;
}
