namespace ManagedInterfaces
{
    /// <summary>
    /// The main window's tab buttons; 0 means no button.
    /// </summary>
    public enum ETabButtonsSelection
    {
        ExportToDevice = 1,
        ManageDatabase,
        MyCollection,
        ImportWizard,
        YourTurn,
        EliteHubLink4,
        EliteHubLink5,
        EliteHubLink6
    }
}
