/*
 * An amount of money given in cents; get_amount gives it in whole units.
 */

public class Currency
{
	private const int CENTS_PER_UNIT = 100;

	private int m_amount_in_cents;

	//==========================================================================
	public Currency(int amount_in_cents)
	{
		m_amount_in_cents = amount_in_cents;

		return;
	} // Currency()

	//==========================================================================
	public int get_amount()
	{
		return m_amount_in_cents / CENTS_PER_UNIT;
	} // get_amount()
} // Currency
