/*
 * Stores an integer X,Y pair whose ToString prints MagicNum marker values as text labels instead
 * of numbers.
 */
using System;

namespace BarrageData{
	[Serializable]
	public struct MyPoint{
		public int X{get; set;}
		public int Y{get; set;}
		public MyPoint(int X,int Y){
			this.X=X;
			this.Y=Y;
		}
		public override string ToString(){
			// Each axis is labelled on its own, so (MagicNum.followsEmitter, 5) prints "自身, 5".
			string printX=(X==MagicNum.followsMyPlane?"自机"
				:(X==MagicNum.followsEmitter?"自身":X.ToString()));
			string printY=(Y==MagicNum.followsMyPlane?"自机"
				:(Y==MagicNum.followsEmitter?"自身":Y.ToString()));
			return printX+", "+printY;
		}
	}
}
