/*
 * Parses a reply whose fields are already split: field 0 overrides the message type, field 1 sets
 * Succeed (any nonzero value is true), field 2 is the raw description, field 3 holds gold^diamond,
 * and field 4 holds '^'-separated package goods entries.
 */
using System.Collections.Generic;

public class JinglianMsg : IMsg {

	NetMessageType netMsgType = NetMessageType.REQ_COMMON_ID ;

	public NetMessageType MsgID { get { return netMsgType ; } }
	public bool Succeed { get; set; }
	public string RetDesc { get; set; }

	public string goldNumber { get; private set; }
	public string diamondNumber { get; private set; }
	/// <summary>
	/// Initialized here, so it is never null, and the constructor always fills it with at least 12
	/// entries.
	/// </summary>
	public List<PackageGoodsInfo> packageGoodsList = new List<PackageGoodsInfo> ();
	public JinglianMsg (string[] cts)
	{
		if(cts.Length > 0 && (!string.IsNullOrEmpty(cts[0]))){
			netMsgType = (NetMessageType)int.Parse(cts[0]);
		}
		
		if(cts.Length > 1 && (!string.IsNullOrEmpty(cts[1]))){
			Succeed = int.Parse(cts[1]) == 0 ? false : true;
		}
		
		if(cts.Length > 2 && (!string.IsNullOrEmpty(cts[2]))){
			RetDesc = cts[2];
		}


		if(cts.Length > 3 && (!string.IsNullOrEmpty(cts[3]))){
			string[] goodsContent = cts[3].Split('^');
			if(goodsContent.Length > 0){
				goldNumber = goodsContent[0];
			}
			if(goodsContent.Length > 1){
				diamondNumber = goodsContent[1];
			}
		}

		if(cts.Length > 4 && (!string.IsNullOrEmpty(cts[4]))){
			string[] goodsContent = cts[4].Split('^');
			// At most 12 elements always yield exactly 12 slots. For example, "a^^b" gives a, then
			// a placeholder, then b, then nine more placeholders. Above 12 elements, a trailing
			// empty element left by a final '^' is dropped.
			int length = 12;
			if(goodsContent.Length > 12){
				if(!string.IsNullOrEmpty(goodsContent[goodsContent.Length -1])){
					length = goodsContent.Length;
				}else{
					length = goodsContent.Length -1;
				}
			}
			for(int i = 0 ; i < length ; i ++){
				if(i < goodsContent.Length && (!string.IsNullOrEmpty(goodsContent[i]))){
					packageGoodsList.Add(new PackageGoodsInfo(goodsContent[i]));
				}else{
					packageGoodsList.Add(new PackageGoodsInfo());
				}
			}
		} else{
			for(int i = 0 ; i < 12; i ++){
				packageGoodsList.Add(new PackageGoodsInfo());
			}
		}
	}
}
