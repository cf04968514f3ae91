/*
 * Interface that supplies a search rectangle, a target window handle and a preparation step.
 */
using System;
using System.Drawing;
using RenneVo.DMS;

namespace RenneVo.Core.FindIts
{
	public interface ISearchRectangleProvider
	{
		Rectangle GetSearchRectangle();
		void PrepForSearch();
		IntPtr GetTargetWindow();
	}
}
