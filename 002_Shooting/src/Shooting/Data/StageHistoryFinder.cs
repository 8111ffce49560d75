/*
 * Returns the first StageHistory in a list whose difficulty, plane name and stage name all match,
 * or null when none does.
 */
using System.Collections.Generic;
using System;

namespace Shooting.Data
{
	public class StageHistoryFinder
	{
		private static string stageName;

		private static string myPlaneFullName;

        private static DifficultLevel difficulty;

        private static Predicate<StageHistory> bo;

		public static StageHistory FindStHistory(List<StageHistory> St_History, string StageName, string MyPlaneFullName, DifficultLevel Difficulty)
		{
			// The predicate reads its criteria from these static fields, so each call overwrites
			// the previous call's criteria.
			stageName = StageName;
			myPlaneFullName = MyPlaneFullName;
			difficulty = Difficulty;
			return St_History.Find(FindStageHistory);
		}

        //需要一个自定义的方法，用来匹配想要寻找的信息是否存在.传入参数应该是List列表中的一个对象，返回的值为True，就是对象存在可以查找返回，false的话就是没有找到
        private static bool FindStageHistory(StageHistory SH)
        {
            if (SH.Rank == difficulty && SH.MyPlaneFullName == myPlaneFullName && SH.StageName == stageName)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
