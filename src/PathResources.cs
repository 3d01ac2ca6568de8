/*
 * Plain integer x/y point and a list wrapper that starts empty, with no protobuf attributes.
 */
using System.Collections.Generic;
public class PathData
{
	public int  x{ get; set; }
	public int  y { get; set; }
}
public class PathList
{
	public List<PathData> list = new List<PathData>();
}
