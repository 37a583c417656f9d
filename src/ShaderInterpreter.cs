/// <summary>
/// Declares a class with no fields or methods.
/// </summary>
class ShaderInterpreter {
}
