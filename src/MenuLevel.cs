using System;

/// <summary>
/// Holds information about each levels in the selection screen.
/// </summary>
[Serializable]
public class MenuLevel
{
    #region - - - - - - Members - - - - - -

    /// <summary>
    /// Unlike Title and Description, ID gets no default value here.
    /// </summary>
    public string ID;

    public int Level = 0;

    // Apparently we can modify on each level title and description.
    public string Title = string.Empty;

    public string Description = string.Empty;

    #endregion

}
