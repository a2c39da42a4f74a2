using System;

public class TypeHelp{

	/// <summary>
	/// Gets the string for type.
	/// eg: _GetType(UIManager.nameof有个报黄)
	/// </summary>
	/// <returns>The type.</returns>
	/// <param name="TypeName">Type name.</param>
	public static Type _GetType(string TypeName){
		// Returns null when the name is not found. Types outside the calling assembly and mscorlib
		// need an assembly-qualified name.
		return Type.GetType(TypeName);
	}


}
