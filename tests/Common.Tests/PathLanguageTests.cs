using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RenneVo.AccessibleObject;
using Xunit;

namespace Common.Tests
{
    public class PathLanguageTests
    {
        /// <summary>
        /// An in-memory element tree standing in for another application's MSAA tree.
        /// </summary>
        private class Node : IAccessibleObject
        {
            private readonly List<IAccessibleObject> _children = new List<IAccessibleObject>();
            private Node _parent;

            public Node(AccessibleRole role, string name, params Node[] children)
            {
                accRole = role;
                accName = name;
                foreach (Node child in children)
                {
                    child._parent = this;
                    _children.Add(child);
                }
            }

            public IAccessibleObjectFactory Factory { get { return null; } }
            public IAccessibleObject NavigateUp() { return null; }
            public IAccessibleObject NavigateDown() { return null; }
            public IAccessibleObject NavigateLeft() { return null; }
            public IAccessibleObject NavigateRight() { return null; }
            public IAccessibleObject NavigatePrevious() { return Sibling(-1); }
            public IAccessibleObject NavigateNext() { return Sibling(1); }
            private IAccessibleObject Sibling(int offset)
            {
                if (_parent == null) return null;
                int i = _parent._children.IndexOf(this) + offset;
                return i >= 0 && i < _parent._children.Count ? _parent._children[i] : null;
            }
            public IAccessibleObject NavigateParent() { return _parent; }
            public IAccessibleObject NavigateFocused() { return null; }
            public IAccessibleObject NavigateTop() { return _parent == null ? this : _parent.NavigateTop(); }
            public IAccessibleObject NavigateChild(int index) { return index >= 0 && index < _children.Count ? _children[index] : null; }
            public void SetSafeParent(IAccessibleObject obj) { }
            public bool IsAlive() { return true; }
            public int ChildCount { get { return _children.Count; } }
            public List<IAccessibleObject> Children { get { return _children; } }
            public IAccessibleObject HitTest(Point point, out bool sameObject) { sameObject = false; return null; }
            public IntPtr Window { get { return IntPtr.Zero; } }
            public string accDefaultAction { get { return null; } }
            public string accDescription { get { return null; } }
            public string accHelp { get { return null; } }
            public string accHelpFile { get { return null; } }
            public int? accHelpTopic { get { return null; } }
            public string accKeyboardShortcut { get { return null; } }
            public string accName { get; private set; }
            public Rectangle? accLocation { get { return null; } }
            public AccessibleRole accRole { get; private set; }
            public AccessibleStates accState { get { return AccessibleStates.None; } }
            public string accValue { get; set; }
            public void accSelect(AccessibleSelection selection) { }
            public void accExecuteDefaultAction() { }
        }

        private static Node ok, cancel, main, other, desktop;

        static PathLanguageTests()
        {
            ok = new Node(AccessibleRole.PushButton, "OK");
            cancel = new Node(AccessibleRole.PushButton, "Cancel");
            main = new Node(AccessibleRole.Window, "Main", cancel, new Node(AccessibleRole.Text, "Input"), ok);
            other = new Node(AccessibleRole.Window, "Other", new Node(AccessibleRole.PushButton, "OK"));
            desktop = new Node(AccessibleRole.Client, "Desktop", other, main);
        }

        [Fact]
        public void PathWithFiltersSelectsItsStepsFromTheFinalBackToTheStart()
        {
            string anchor;
            var expression = new CompiledExpression("(App)/Window[Name='Main']/PushButton[Name~'^O' | Name='Close']", out anchor, null);

            List<IAccessibleObject> steps = expression.Evaluate(desktop);

            Assert.Equal("App", anchor);
            Assert.Equal(new IAccessibleObject[] { ok, main }, steps);
        }

        [Fact]
        public void RoleIndexDescendantAndAxisSteps()
        {
            string anchor;
            Assert.Equal(new IAccessibleObject[] { ok, main }, new CompiledExpression("/Window[1]/PushButton[1]", out anchor, null).Evaluate(desktop));
            Assert.Equal(new IAccessibleObject[] { other.Children[0], other }, new CompiledExpression("//PushButton[Name='OK' & !(Name='Cancel')]", out anchor, null).Evaluate(desktop));
            Assert.Same(main, new CompiledExpression("//PushButton[Name='OK']/Parent:Window[Name='Main']", out anchor, null).Evaluate(desktop)[0]);
            Assert.Null(new CompiledExpression("/Window[Name='Main']/PushButton[Name='Help']", out anchor, null).Evaluate(desktop));
            Assert.Equal(new IAccessibleObject[] { desktop }, new CompiledExpression("(App)", out anchor, null).Evaluate(desktop));
        }

        [Fact]
        public void ScrapeTextFilterUsesTheScraperHandedIn()
        {
            string anchor;
            var noScraper = new CompiledExpression("/Window/PushButton[ScrapeText='OK']", out anchor, null);
            var withScraper = new CompiledExpression("/Window/PushButton[ScrapeText='OK']", out anchor, null, node => node.accName);

            Assert.Null(noScraper.Evaluate(desktop));
            Assert.Equal(new IAccessibleObject[] { other.Children[0], other }, withScraper.Evaluate(desktop));
        }

        [Fact]
        public void WithoutTheDesktopAccessibilityHostLookupsGiveNull()
        {
            IAccessibleObject atPoint = GenericAccessibleObjectFactory.Default.AccessibleObjectFromPoint(new Point(5, 5));
            IAccessibleObject ofWindow = GenericAccessibleObjectFactory.Default.AccessibleObjectFromWindow(new IntPtr(1));
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Assert.Null(atPoint);
                Assert.Null(ofWindow);
            }
        }

        [Theory]
        [InlineData("Window[Name='Main']")]
        [InlineData("/Window[Name='Main'")]
        [InlineData("/Window[Name='Main' & Name='x' | Name='y']")]
        [InlineData("/Bogus:Window")]
        [InlineData("/Window[Name='Main']extra")]
        public void MalformedPathGivesParserException(string path)
        {
            string anchor;
            Assert.Throws<ParserException>(() => new CompiledExpression(path, out anchor, null));
        }
    }
}
