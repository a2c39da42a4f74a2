/// <summary>The answer of a yes/no dialog.</summary>
public delegate void Dlg_ResultConversition(bool result);

/// <summary>A conversation has shown its last sentence.</summary>
public delegate void Dlg_EndConversition();

/// <summary>The dialog's exit button was clicked.</summary>
public delegate void Dlg_BtnExitOnclick();
