/*
 * Defines collections built on CollectionBase for sounding analysis. TWDArea marks an inclusive
 * span of point numbers, and CWDAreas lists them. CJianCenIndex keeps level 0 and the standard
 * levels of a CCens. For each adjacent pair with usable wind values, it stores a TDCenIndex
 * holding Vi and Ri. CPhysicsIndexes holds placeholder CPhysicsIndex entries marked No = -1. Its
 * indexer fills entries 0–6 from PhyCen on their first read and returns the cached entry after
 * that.
 */
namespace ZalneTix.CalsazaLogicAnlysis {
	/// <summary>
	/// 干尔字符型数据块
	/// </summary>
	public class TWDArea {
		/// <summary>
		/// 起始探空点
		/// </summary>
		public int StartNo;
		/// <summary>
		/// 结束探空点
		/// </summary>
		public int EndNo;
		/// <summary>
		/// 数据块长度
		/// </summary>
		public double Lengh{
			get{
				// Both ends are counted, so StartNo 3 and EndNo 7 give 5.
				return EndNo-StartNo+1;
			}
		}
	}

	/// <summary>
	/// 干尔字符型数据块集合
	/// </summary>
	public class CWDAreas : System.Collections.CollectionBase {
		/// <summary>
		/// 干尔字符型数据块列表
		/// </summary>
		public CWDAreas() {
			// A new list starts with Count 1: one TWDArea with both numbers 0 and Lengh 1.
			Add();
		}
		/// <summary>
		/// 添加默认的实例
		/// </summary>
		public void Add() {
			List.Add(new TWDArea());
		}
		/// <summary>
		/// 按序号删除
		/// </summary>
		/// <param name="Index">游标</param>
		public void Remove(int Index) {
			// The element is looked up by index and then removed by value. TWDArea does not
			// override Equals, so if the same instance appears twice, its first occurrence is the
			// one removed.
			List.Remove(this[Index]);
		}
		/// <summary>
		/// 添加数据实例
		/// </summary>
		/// <param name="sHPoint">干尔字符型数据块</param>
		public void Add(TWDArea sHPoint) {
			List.Add(sHPoint);
		}
		/// <summary>
		/// 使用索引直接操作干尔字符型数据块
		/// </summary>
		public TWDArea this[int Index] {
			get {
				return ((TWDArea)(List[Index]));
			}
			set {
				List[Index]=value;
			}
		}
	}

	//标品层判断结果
	public class CJianCenIndex : System.Collections.CollectionBase {
		public ZalneTix.Calsaza.Basic.CCens JianCen=new ZalneTix.Calsaza.Basic.CCens();
		private ZalneTix.Calsaza.Basic.CCens GuiCen=new ZalneTix.Calsaza.Basic.CCens();
		/// <summary>
		/// SumGuiCen ends as the index of the last entry in GuiCen. SumDCenIndex counts the stored
		/// pairs, so it equals Count after construction.
		/// </summary>
		private int SumGuiCen;
		public int SumDCenIndex;
		/// <summary>
		/// Scratch values for the pair currently being processed.
		/// </summary>
		private double dst,dU2,dZ,DZL,ETA;
		
		public  CJianCenIndex(){}
		//建立数据结构
		public CJianCenIndex(ZalneTix.Calsaza.Basic.CCens cen){
			JianCen = new ZalneTix.Calsaza.Basic.CCens();
			JianCen = cen;
			CauteIndex();
		}
			
		//提取标品层高
		private void MakeGuiCen(){
			GuiCen = new ZalneTix.Calsaza.Basic.CCens();
			GuiCen[0] = JianCen[0];
			SumGuiCen=0;
			// Level 0 is always kept. Each later level that passes IsStandardCen is appended in
			// input order.
			for(int i=1;i<=JianCen.Count-1;i++){
				if(JianCen[i].IsStandardCen()){
					GuiCen.Add();
					SumGuiCen++;
					GuiCen[SumGuiCen] = JianCen[i];
				}
			}
		}
		
		//计算指数
		private void CauteIndex(){
			// One TDCenIndex variable is reused for every pair; it is a struct, so each List.Add
			// stores a copy holding that pair's values.
			TDCenIndex sTDCenIndex = new TDCenIndex();
			// GuiCen must be built first, because the loop below reads only GuiCen.
			MakeGuiCen();
			for(int i=1;i<GuiCen.Count;i++){
				// A pair is skipped if either level has Fd or Fv of 9999 or more. Skipped pairs
				// add no entry, so list positions do not line up with GuiCen positions.
				if (GuiCen[i].Fd<9999 && GuiCen[i].Fv<9999 && GuiCen[i-1].Fd<9999 && GuiCen[i-1].Fv<9999){
					SumDCenIndex++;
					dst = GuiCen[i].St-GuiCen[i-1].St;
					dZ = GuiCen[i].H-GuiCen[i-1].H;
					// This is the squared change of the (u,v) vector. For example, u going 3→6 and
					// v going 4→8 gives 9+16=25.
					dU2 = System.Math.Pow( GuiCen[i].u - GuiCen[i -1].u,2) + System.Math.Pow(  GuiCen[i].v - GuiCen[i -1].v,2);
					// Only the first pair starts at level 0. It is marked with StartCenP 999 and a
					// caption starting "地面-". Later pairs use the lower level's P, truncated to
					// int.
					if (i==1){sTDCenIndex.StartCenP = 999 ;sTDCenIndex.Caption = "地面-"+GuiCen[i].P.ToString();}
					else {sTDCenIndex.StartCenP = (int)GuiCen[i-1].P;sTDCenIndex.Caption = GuiCen[i-1].P.ToString()+"-"+GuiCen[i].P.ToString();}
					sTDCenIndex.EndCenP = (int)GuiCen[i].P;
					// With dU2 25 and dZ 1000, Vi is 5/1000 = 0.005. Zero thickness gives 0
					// instead of dividing by zero.
					if (dZ!=0) sTDCenIndex.Vi = System.Math.Sqrt(dU2) /dZ;else sTDCenIndex.Vi=0;
					// This is zero when the wind does not change (dU2 0) or when the two St values
					// sum to -546.32. In those cases Ri is set to 99999.
					double riDenominator=(GuiCen[i].St+GuiCen[i-1].St+546.32)*dU2;
					if (riDenominator!=0){
						// The sign of Ri follows dst*dZ.
						sTDCenIndex.Ri = 2 * ZalneTix.CPhysics.ConstWeather.g* dst * dZ/((GuiCen[i].St + GuiCen[i-1].St + 546.32) * dU2);
					}
					else sTDCenIndex.Ri = 99999;
					List.Add(sTDCenIndex);
				}
			}
		}
		/// <summary>
		/// 使用索引直接操作干尔字符型数据块
		/// </summary>
		public TDCenIndex this[int Index] {
			get {
				return ((TDCenIndex)(List[Index]));
			}
			set {
				List[Index]=value;
			}
		}
	}
	public class CPhysicsIndexes : System.Collections.CollectionBase {
		public ZalneTix.Calsaza.Basic.CCens PhyCen=new ZalneTix.Calsaza.Basic.CCens();
		/// <summary>
		/// This creates 12 placeholders (0–11) with an empty PhyCen. Only indices 0–6 are filled
		/// lazily by the indexer.
		/// </summary>
		public CPhysicsIndexes(){
			for(int i=0;i<=11;i++){
				CPhysicsIndex vPhyIndex= new CPhysicsIndex();
				vPhyIndex.No = -1;
				List.Add(vPhyIndex);
			}
		}
		/// <summary>
		/// This creates exactly the 7 placeholders that the indexer's cases fill.
		/// </summary>
		public CPhysicsIndexes(ZalneTix.Calsaza.Basic.CCens cen){
			for(int i=0;i<=6;i++){
				CPhysicsIndex vPhyIndex= new CPhysicsIndex();
				vPhyIndex.No = -1;
				List.Add(vPhyIndex);
			}
			PhyCen = cen;
		}
		public void Add() {
			List.Add(new CPhysicsIndex());
		}
		public void Add(CPhysicsIndex sCen) {
			List.Add(sCen);
		}
		public CPhysicsIndex this[int Index] {
			get {
				int iMin,i;
				double vmin;
				int iMax;
				int iMin2;
				//类型判断
				switch(Index){
					case 0:
						//最小高度层
						//判断已经赋值
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =0;
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption ="最小高度层" ;
							((CPhysicsIndex)(List[Index])).StartPoint = new ZalneTix.Calsaza.Basic.PointTdP(this.PhyCen[0].P ,this.PhyCen[0].T ,this.PhyCen[0].Td);
						}
						break;
					case 1:
						//最大位温层,起始探空点为最大位温层底层
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =1;
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption ="最大位温层" ;
							iMax=0;
							//最大位温高度设置为500以上
							for(i= 0 ;i<PhyCen.Count-1;i++){
								// The scan stops at the first level with P below 500. If no drop
								// is found before then, the point stays at level 0.
								if (this.PhyCen[i].P<500 ) break;
								//从底至上
								if ((this.PhyCen[i+1].St < this.PhyCen[i].St) && (this.PhyCen[i].P - this.PhyCen[i+1].P >=5)){
									iMax =i; break;
								}
							}
							((CPhysicsIndex)(List[Index])).StartPoint = new ZalneTix.Calsaza.Basic.PointTdP(iMax,this.PhyCen[iMax].P ,this.PhyCen[iMax].T ,this.PhyCen[iMax].Td);
						}
						break;
					case 2:
						//最大假相当位温层
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =2;
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption ="最大假位温层" ;
							iMax=0;
							//最大位温高度设置为500以上
							for(i= 0 ;i<PhyCen.Count-1;i++){
								if (this.PhyCen[i].P<500 ) break;
								//从底至上
								if ((this.PhyCen[i+1].Ste < this.PhyCen[i].Ste) && (this.PhyCen[i].P - this.PhyCen[i+1].P >=5)){
									iMax =i; break;
								}
							}
							((CPhysicsIndex)(List[Index])).StartPoint = new ZalneTix.Calsaza.Basic.PointTdP(iMax,this.PhyCen[iMax].P ,this.PhyCen[iMax].T ,this.PhyCen[iMax].Td);
						}
						break;
					case 3:
						//最小假相当位温层
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =3;
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption ="最小假位温层" ;
							iMin=0;
							// The minimum starts from level 0. Strict < keeps the lowest index on
							// ties, and level 0 is used if no later level is lower. The last level
							// is never checked.
							vmin= this.PhyCen[0].Ste ;
							for(i= 1 ;i<PhyCen.Count-1 ;i++){
								if (this.PhyCen[i].Ste <vmin && this.PhyCen[i].P - this.PhyCen[i+1].P >=1){
									iMin=i;
									vmin=this.PhyCen[i].Ste;
								}
							}
							((CPhysicsIndex)(List[Index])).StartPoint = new ZalneTix.Calsaza.Basic.PointTdP(iMin,this.PhyCen[iMin].P,this.PhyCen[iMin].T,this.PhyCen[iMin].Td);
						}
						break;
					case 4:
						//最低逆温层
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =4;
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption ="最低逆温层" ;
							iMin2=0;
							//按底层顺序进行比对，这样才能获取最低逆温层
							for(i= 1 ;i< PhyCen.Count-1 ;i++){
								if (this.PhyCen[i].P <500) break;
								// The chosen level is the first local T maximum (at least both
								// neighbours), with a gap of 5 or more to the next level.
								if (this.PhyCen[i].T >= this.PhyCen[i-1].T && this.PhyCen[i].T >= this.PhyCen[i+1].T && this.PhyCen[i].P - this.PhyCen[i+1].P >=5){
									iMin2=i; break;
								}
							}
							
							((CPhysicsIndex)(List[Index])).StartPoint = new ZalneTix.Calsaza.Basic.PointTdP(iMin2,this.PhyCen[iMin2].P,this.PhyCen[iMin2].T,this.PhyCen[iMin2].Td);
						}
						break;
					case 5:
						//最低850探空点
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =5;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption = "850层";
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).StartPoint = new ZalneTix.Calsaza.Basic.PointTdP(this.PhyCen.PKCen(850).P,this.PhyCen.PKCen(850).T,this.PhyCen.PKCen(850).Td);
						}
						break;
					case 6:
						//干绝热线与State线相交
						if (((CPhysicsIndex)(List[Index])).No ==-1){
							((CPhysicsIndex)(List[Index])).No =6;
							((CPhysicsIndex)(List[Index])).TaiTypeCaption = "自定义点";
							((CPhysicsIndex)(List[Index])).Cens =this.PhyCen;
							((CPhysicsIndex)(List[Index])).StartPoint = ZalneTix.NewCalsaza05.CCalsaza.RisePt;
						}
						break;
				}
				return ((CPhysicsIndex)(List[Index]));
			}
			set {
				// The setter stores the value as given. If a stored entry has No -1, the getter
				// fills it on its next read.
				List[Index]=value;
			}
		}
	}
}
