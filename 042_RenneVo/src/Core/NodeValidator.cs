/*
 * Checks one attribute of a node link against a stored expression. The attribute is read as text
 * by the static GetNodeLinkData, and IsValid then compares it to the expression for equality, for
 * a regex match, or for being unchanged since a previous read. A custom-condition attribute is
 * instead evaluated by a connector, which is looked up lazily by its ID in the global connector
 * registry. In immutable mode the validator keeps the first value it reads between calls, so the
 * result depends on the order of IsValid calls.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using RenneVo.Scripting.Connectors;


namespace RenneVo.Core
{
	public class NodeValidator : ICloneable
	{
		private NodeComparer _comparer;
		private NodeAttribute _attribute;
		private string _expression;
		private Rectangle _scrapeRect;
		private string _connectorID;
		private Connector _connector;
		/// <summary>
		/// Baseline for the Immutable comparer. Null means no baseline has been taken yet. It is
		/// cleared after a mismatch, so the next call takes a new baseline.
		/// </summary>
		private object _immutableValue = null;

		public NodeValidator() : this(NodeAttribute.None, NodeComparer.Equals, "", new Rectangle(0, 0, 0, 0), null) {}

		public NodeValidator(NodeAttribute attribute, NodeComparer comparer, string expression, Rectangle scrapeRect, string connectorID)
		{
			_attribute = attribute;
			_comparer = comparer;
			_expression = expression;
			_scrapeRect = scrapeRect;
			_connectorID = connectorID;
		}

		public NodeComparer Comparer { get { return _comparer;} set { _comparer = value; } }
		
		public NodeAttribute Attribute { get { return _attribute; } set { _attribute = value; } }

		public string Expression { get { return _expression; } set { _expression = value; } }

		public Rectangle ScrapeRect { get { return _scrapeRect; } set { _scrapeRect = value; } }

		public string ConnectorID 
		{ 
			get 
			{
				// Reading Connector here may trigger resolution. A resolved connector's ID wins;
				// if resolution fails, the stored ID is returned unchanged.
				return (Connector == null) ? _connectorID : Connector.ID;
			} 
			set 
			{ 
				_connectorID = value; 
			} 
		}

		/// <summary>
		/// Return the connector object that was resolved using the connector ID.
		/// </summary>
		[XmlIgnore()]
		public Connector Connector
		{
			get
			{
				// A failed lookup leaves _connector null, so every later read retries the registry
				// lookup until the ID exists there.
				if (_connectorID != null && _connector == null)
				{
					ResolveConnector();
				}

				return _connector;
			}
		}
			

		/// <summary>
		/// Resolve connector for the instance given a valid ID<br />
		/// Returns True is successful, False if ID is bad.
		/// </summary>
		public bool ResolveConnector()
		{
			// Check the simple case first if the connector is set by the 
			// validator.
			if (_connector != null)
			{
				return true;
			}
		
			if (_connectorID == null)
			{
				// A null ID counts as success, with no connector attached.
				return true;
			}
			
			if (GlobalConnector.Manager.GlobalConnectors.ContainsKey(_connectorID))
			{
				_connector = GlobalConnector.Manager.GlobalConnectors[_connectorID];
				return true;
			}
			else
			{
				_connector = null;
				return false;
			}
		}


		private static string GetComparerSymbol(NodeComparer comparer)
		{
			if (comparer == NodeComparer.Equals)
			{
				return "=";
			}
			else if (comparer == NodeComparer.Regex)
			{
				return "~";
			}
			else if (comparer == NodeComparer.Immutable)
			{
				return "Is Immutable";
			}
			else
			{
				// An unknown comparer gives no symbol, which leaves a double space in ToString
				// output.
				return "";
			}
		}

		public override string ToString()
		{
			if (Attribute == NodeAttribute.None)
			{
				return NodeAttribute.None.ToString();
			}
			else if (Attribute == NodeAttribute.CustomCondition)
			{
				return this.ConnectorID + " = True";
			}
			else
			{
				// For example, Name with Equals and expression "OK" gives "Name = OK".
				return string.Format("{0} {1} {2}", Attribute, GetComparerSymbol(Comparer), Expression);
			}
		}

		/// <summary>
		/// Boolean attributes come back as "True" or "False". With a null node link, most
		/// attributes give an empty string, but Action, Protected and Selected give null, and
		/// IsValid handles that null differently for each comparer.
		/// </summary>
		public static string GetNodeLinkData(NodeAttribute attribute, NodeLink nodeLink, RegWin regWin, Rectangle offsetRect, Connector connector)
		{
			try
			{
				switch (attribute)
				{
					case NodeAttribute.None:
						return string.Empty;

					case NodeAttribute.Name:
						return (nodeLink != null) ? nodeLink.Name : string.Empty;

					case NodeAttribute.Value:
						return (nodeLink != null) ? nodeLink.Value : string.Empty;

					case NodeAttribute.Description:
						return (nodeLink != null) ? nodeLink.Description : string.Empty;

					case NodeAttribute.Class:
						return (nodeLink != null) ? nodeLink.WindowClass : string.Empty;

					case NodeAttribute.Visible:
						return (nodeLink != null) ? (nodeLink.IsVisible ? "True" : "False") : string.Empty;

					case NodeAttribute.Blocked:
						return (nodeLink != null) ? (nodeLink.IsBlocked ? "True" : "False") : string.Empty;

					case NodeAttribute.Focused:
						return (nodeLink != null) ? (nodeLink.IsFocused ? "True" : "False") : string.Empty;

                    case NodeAttribute.Focusable:
                        return (nodeLink != null) ? (nodeLink.IsFocusable ? "True" : "False") : string.Empty;

					case NodeAttribute.Collapsed:
						return (nodeLink != null) ? (nodeLink.IsCollapsed ? "True" : "False") : string.Empty;

					case NodeAttribute.Available:
						return (nodeLink != null) ? (nodeLink.IsAvailable ? "True" : "False") : string.Empty;

					case NodeAttribute.Action:
						return (nodeLink != null) ? nodeLink.DefaultAction : null;

					case NodeAttribute.Protected:
						return (nodeLink != null) ? (nodeLink.IsProtected ? "True" : "False") : null;

					case NodeAttribute.Selected:
						return (nodeLink != null) ? (nodeLink.IsSelected ? "True" : "False") : null;

					case NodeAttribute.ReadOnly:
                        return (nodeLink != null) ? (nodeLink.IsReadOnly ? "True" : "False") : string.Empty;

					case NodeAttribute.Checked:
						return (nodeLink != null) ? (nodeLink.IsChecked ? "True" : "False") : string.Empty;

					case NodeAttribute.IsImageAnchorVisible:
						// This is "True" whenever the link's Location is non-empty.
						return (nodeLink != null) ? (nodeLink.Location.IsEmpty ? "False" : "True") : string.Empty;

					case NodeAttribute.CustomCondition:
					{
						if (nodeLink == null)
						{
							return string.Empty;
						}

						ScreenLink screenLink = new ScreenLink(nodeLink, regWin);
						// The runtime context is set to this window before evaluating, and the
						// evaluation result is turned into text with ToString.
						connector.Runtime.SetRuntimeContext(regWin);

						return connector.Runtime.SafeEvaluate(screenLink).ToString();						
					}

					default:
						throw new NotImplementedException("bad attribute");
				}
			}
			catch (EvaluateException e)
			{
				// Evaluation errors reach the caller, while any other failure yields an empty
				// string.
				throw e;
			}
			catch (Exception)
			{
				return "";
			}
		}

		public bool IsValid(NodeLink nodeLink, RegWin regWin, out string resultMessage)
		{
			resultMessage = string.Empty;

			if (Attribute == NodeAttribute.None)
			{
				return true;
			}
			else if (Comparer == NodeComparer.Immutable)
			{
				resultMessage = string.Empty;
				object value = NodeValidator.GetNodeLinkData(Attribute, nodeLink, regWin, ScrapeRect, this.Connector);
				// For example, reads of "A", "A", "B", "B" give true, true, false, true. A null
				// value never becomes a baseline, so it keeps passing. This branch has no try
				// block, so evaluation errors escape IsValid.
				if (_immutableValue == null)
				{
					_immutableValue = value;
					return true;
				}
				else if (_immutableValue.Equals(value))
				{
					return true;
				}
				_immutableValue = null;
				return false;
			}
			else if (Comparer == NodeComparer.Regex)
			{
				try
				{
					string data = NodeValidator.GetNodeLinkData(Attribute, nodeLink, regWin, ScrapeRect, this.Connector);
					// Null data fails outright here instead of being matched as an empty string.
					if (data == null)
					{
						return false;
					}

					// The match is unanchored, so the expression "ab" matches the data "xaby".
					bool isValid = Regex.IsMatch(data, Expression);
					resultMessage = isValid ? string.Empty : "Validation failed";
					return isValid;
				}
					// Bad regex expression.
				catch (Exception regexException)
				{
					resultMessage = "Regex error: " + regexException.Message;
					return false;
				}

			}
			else
			{
				try
				{
					string data = NodeValidator.GetNodeLinkData(Attribute, nodeLink, regWin, ScrapeRect, this.Connector);
					if (data == null)
					{
						// Null is treated as empty, so an empty expression passes for those
						// attributes when there is no node.
						data = string.Empty;
					}

					bool isValid = Expression == data;
					resultMessage = isValid ? string.Empty : "Validation failed";
					return isValid;
				}
				catch (Exception ex)
				{
					resultMessage = ex.Message;
					return false;
				}
			}
		}

		public object Clone()
		{
			// The clone copies only the ID, so it resolves its connector again and starts without
			// an immutable baseline.
			return new NodeValidator(Attribute, Comparer, Expression, ScrapeRect, ConnectorID);
		}
	}
}
