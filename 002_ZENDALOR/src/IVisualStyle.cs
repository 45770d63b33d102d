namespace ZENDALOR
{
    // Summary:
    //     Interface for forms, user controls or components or other UI-control that has
    //     a default and own style
    public interface IVisualStyle
    {
        // Summary:
        //     Indicates whether this class defined its own visual style
        bool ItselfDefinesTheVisualStyle { get; }

        // Summary:
        //     Uses the visual style of this class
        void ApplyVisualStyle();
    }
}
