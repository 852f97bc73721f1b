/*
 * Treats an attribute as an expression when its ITYP integer is one of three fixed codes.
 */
namespace Melnovo.Core.Database.Filters
{
	public static class DbAttributeExtensions
	{
		public static bool IsExpression( this DbAttribute dbAtt )
		{
			int attType = dbAtt.GetInteger( DbAttributeField.ITYP );

			if( attType == 10 || attType == 48 || attType == 53 )
			{
				return true;
			}

			return false;
		}
	}
}
