/*
 * Declares an empty PropertySet subclass with only a parameterless constructor.
 */
using System.CodeDom;
using System.CodeDom.Compiler;
using Cafe.Core;
using Cafe.Story.Actions;

namespace Cafe.GameStory
{
	public class ActionFactory:PropertySet
	{
		public ActionFactory()
		{
		}
	}
}
