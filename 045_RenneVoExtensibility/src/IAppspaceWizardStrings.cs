/*
 * Settable texts for the labels, messages and tooltips that a wizard exposes through
 * IAppspaceWizard.Strings. A host can change the wording by assigning these properties.
 */
using System.Windows.Forms;


namespace RenneVo.Extensibility
{
	public interface IAppspaceWizardStrings
	{

        /// <summary>
        /// Default text for the description field, separate from DescriptionLabel below.
        /// </summary>
        string DescriptionDefaultValue { get; set; }

        string LoadingLabel { get; set; }
        /// <summary>
        /// Message body and the title on the next line form one pair.
        /// </summary>
        string CannotRoundtripMessage { get; set; }
        string CannotRoundtripTitle { get; set; }
        string DescriptionLabel { get; set; }
        string ScreenLabel { get; set; }
        string ApplicationLabel { get; set; }
        string ConstantLabel { get; set; }
        string DragToFieldLabel { get; set; }
        string NoMappingLabel { get; set; }
        string AnalyzingLabel { get; set; }
        string TargetWindowNotFoundLabel { get; set; }
        string TemplateLabel { get; set; }
        string WindowLabel { get; set; }
        string TitlebarTextLabel { get; set; }
        /// <summary>
        /// Each crosshair entry comes as a label plus its tooltip text.
        /// </summary>
        string CrosshairFieldLabel { get; set; }
        string CrosshairFieldTooltip { get; set; }
        string CrosshairZoneLabel { get; set; }
        string CrosshairZoneTooltip { get; set; }
        string WaitingLabel { get; set; }
        string ConnectorLabel { get; set; }
        string ExtractLabel { get; set; }
        string PasteLabel { get; set; }
        string HilightLabel { get; set; }
        string TypeLabel { get; set; }
        string ParameterLabel { get; set; }
        string TestLabel { get; set; }
        string NoneLabel { get; set; }
        /// <summary>
        /// Heading and body text of a single pattern tooltip.
        /// </summary>
        string PatternToolTipHeading { get; set; }
        string PatternToolTipText { get; set; }

    }
}
