/*
 * The dozer dollar shop screen.
 */

public class DozerDollarShopScreenUI : folder_screen<DozerDollarShopScreenUI>
{
} // DozerDollarShopScreenUI
