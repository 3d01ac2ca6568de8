/*
 * Protobuf record of one shop item: display text, price, quantity, icon, id, item type and payment
 * code. Tag numbers 1 to 9 fix the wire layout.
 */
using UnityEngine;
using ProtoBuf;
[ProtoContract]
public  class ShopReference:ConfigBase {
    [ProtoMember(1, IsRequired = true)]
    public string Name;
    [ProtoMember(2, IsRequired = true)]
	public int Price;
	[ProtoMember(3, IsRequired = true)]
	public string Describe;
	[ProtoMember(4, IsRequired = true)]
	public string Content;
	[ProtoMember(5, IsRequired = true)]
	public int Num;
	[ProtoMember(6, IsRequired = true)]
	public string IconPath;
	[ProtoMember(7, IsRequired = true)]
	public int ID;
	[ProtoMember(8, IsRequired = true)]
	public int ItemType;
	[ProtoMember(9, IsRequired = true)]
	public string PayCode;
}
