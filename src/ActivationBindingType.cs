/*
 * The "_if" choice of the boolean bindings: act when the bound value is True, or when it is False.
 */
public enum ActivationBindingType
{
	True,
	False
} // ActivationBindingType
