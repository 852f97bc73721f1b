namespace Melnovo.Core.Database
{
  /// <summary>
  /// A stored database rule. Once you have manually (through the DbRule.CreateDbRule method) or via
  /// a query creation command you can then apply the rule set to to an element type.
  /// </summary>
  public abstract class DbRule 
  {
    /// <summary>
    /// Internal abstract factory defined to allow the implementation to be abstracted on.
    /// </summary>
    protected static DbRule internalDbRule;

    /// <summary>
    /// The expression associated with this rule
    /// </summary>
    public abstract DbExpression RuleExpression { get; set; }

    /// <summary>
    /// The status is this rule is a warning or an error
    /// </summary>
    public abstract DbRuleStatus Status { get; set; }

    /// <summary>
    /// Is this rule applied to Members or does it contain Descendants
    /// </summary>
    public abstract DbExpressionType Type { get; set; }

    /// <summary>
    /// Factory method to create a database rule
    /// </summary>
    /// <param name="expression">The expression associated with this rule</param>
    /// <param name="status">Is this rule a is a warning or an error</param>
    /// <param name="type">Is this rule applied to Members or does it contain Descendants</param>
    /// <returns>DbRule</returns>
    public static DbRule CreateDbRule(DbExpression expression,
      DbRuleStatus status,
      DbExpressionType type)
    {
      // Forwards to the factory instance. This throws NullReferenceException while internalDbRule
      // is still unset.
      return internalDbRule.internalCreateDbRule(expression, status, type);
    }

    /// <summary>
    /// Protected wrapper for the internal factory method.
    /// </summary>
    /// <param name="expression">The expression associated with this rule</param>
    /// <param name="status">Is this rule a is a warning or an error</param>
    /// <param name="type">Is this rule applied to Members or does it contain Descendants</param>
    /// <returns>DbRule</returns>
    protected abstract DbRule internalCreateDbRule(DbExpression expression,
      DbRuleStatus status,
      DbExpressionType type);

    /// <summary>
    /// Clone creates an independent copy of this object which is an exact replica
    /// of this object at the point in the program where we create the clone. Any
    /// changes made to the clone do not effect the original or vice versa. The
    /// clone is not connected to the database so it cannot be used to operate on
    /// the database or add it to another rule.
    /// </summary>
    /// <returns> DbRule</returns>
    public abstract DbRule Clone();

    /// <summary>
    /// Get the string representation of this rule.
    /// </summary>
    /// <returns> the string representation of this rule</returns>
    public abstract override string ToString();

    /// <summary>
    /// Equals and GetHashCode are both abstract, so every implementation must define them together
    /// and keep them consistent.
    /// </summary>
    public abstract override bool Equals(object obj);

    public abstract override int GetHashCode();

  }
}
