/*
 * Exercises TabMgr through its out-parameter API, where each call returns an Err.ErrCode as int
 * and fills the shared message fields. The first test adds three tabs, edits one, reorders,
 * deletes the kind-0 tab, adds another, then writes to a MemoryStream and reads the tabs back. The
 * second checks that unknown ids and positions answer ErrCode.Data and leave the count unchanged.
 */
using System;
using System.IO;
using Xunit;

namespace ElnoZo.Tests {
	/// <summary>
	/// TabMgr の公開メソッド（ジョブ12）
	/// </summary>
	public class TabMgrTests {
		/// <summary>
		/// Receive every call's out messages; no test asserts on them.
		/// </summary>
		string errMsg, logMsg;

		[Fact]
		public void TabsAreAddedChangedOrderedDeletedAndWrittenAsTheDatasetUsesThem() {
			TabMgr tabs = new TabMgr();
			tabs.add(out errMsg, out logMsg, 2, "銀行", 100m, "", 0, 0, 0);
			tabs.add(out errMsg, out logMsg, 0, "現金", 50m, "", 0, 0, 0);
			tabs.add(out errMsg, out logMsg, 3, "売掛", 0m, "memo", 21, 1, 0);
			Assert.True(tabs.isChanged);

			TabData data;
			// Ids start at 0 in add order, so 銀行=0, 現金=1, 売掛=2; getCashData finds the kind-0 tab
			// 現金.
			Assert.Equal((int)Err.ErrCode.None, tabs.getCashData(out errMsg, out logMsg, out data));
			Assert.Equal(1u, data.id);
			Assert.Equal((int)Err.ErrCode.None, tabs.change(out errMsg, out logMsg, 2, "売掛 A社", 10m, "m", 1, 2, 10));
			tabs.getById(out errMsg, out logMsg, out data, 2);
			// The boxed values are compared with Equals, so each literal's type must match its
			// property's type.
			Assert.Equal(new object[] { 3, "売掛 A社", 10m, 1, 2, 10 }, new object[] { data.kind, data.name, data.initialBalance, data.cutoffDate, data.payMonth, data.payDate });

			// The second argument is an id: id 2 moves to position 0, making the order 2, 0, 1.
			Assert.Equal((int)Err.ErrCode.None, tabs.changeOrder(out errMsg, out logMsg, 0, 2));
			tabs.getByOrder(out errMsg, out logMsg, out data, 0);
			Assert.Equal(2u, data.id);
			// Removing id 1 leaves no kind-0 tab, so getCashData then answers Data.
			Assert.Equal((int)Err.ErrCode.None, tabs.delete(out errMsg, out logMsg, 1));
			Assert.Equal((int)Err.ErrCode.Data, tabs.getCashData(out errMsg, out logMsg, out data));
			// 削除しても IＤ は使い回さない
			tabs.add(out errMsg, out logMsg, 1, "小口", 0m, "", 0, 0, 0);

			MemoryStream stream = new MemoryStream();
			tabs.write(out errMsg, out logMsg, new BinaryWriter(stream));
			Assert.False(tabs.isChanged);
			TabMgr read = new TabMgr();
			stream.Position = 0;
			read.read(out errMsg, out logMsg, new BinaryReader(stream), ElnoZoDatasetMgr.FILE_VERSION);
			// The order read back is 2, 0, 3: the new tab 小口 got id 3 and went last.
			Assert.Equal(3u, read.count);
			read.getByOrder(out errMsg, out logMsg, out data, 2);
			Assert.Equal(new object[] { 3u, "小口" }, new object[] { data.id, data.name });
			read.getByOrder(out errMsg, out logMsg, out data, 0);
			// Position 0 holds id 2, so its changed memo survived the round trip.
			Assert.Equal("m", data.memo);
		}

		[Fact]
		public void UnknownIdsAndPositionsAnswerNoData() {
			TabMgr tabs = new TabMgr();
			tabs.add(out errMsg, out logMsg, 0, "現金", 0m, "", 0, 0, 0);
			TabData data;
			Assert.Equal((int)Err.ErrCode.Data, tabs.getById(out errMsg, out logMsg, out data, 7));
			Assert.Equal((int)Err.ErrCode.Data, tabs.getByOrder(out errMsg, out logMsg, out data, 1));
			Assert.Equal((int)Err.ErrCode.Data, tabs.change(out errMsg, out logMsg, 7, "x", 0m, "", 0, 0, 0));
			Assert.Equal((int)Err.ErrCode.Data, tabs.delete(out errMsg, out logMsg, 7));
			Assert.Equal((int)Err.ErrCode.Data, tabs.changeOrder(out errMsg, out logMsg, 0, 7));
			Assert.Equal(1u, tabs.count);
		}
	}
}
