/*
 * Table of Head entries used by HeadIconSelectDialog; all behaviour comes from TableComponent.
 */
using com.syvanex.data;
public class HeadIconTableComponent : TableComponent<Head>
{
}
