/*
 * Builds a display title for a group of connections by joining each member's ConnectionPresenter
 * title with a separator, or takes the title as given. ToString returns the title, so an instance
 * can be shown directly in a list.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

#nullable disable
namespace SolroFen.Connections;

public class ConnectionGroupPresenter
{
    public UIConnectionGroupInfo ConnectionGroup { get; }

    public string Title { get; }

    public ConnectionGroupPresenter(UIConnectionGroupInfo connectionGroup, string title)
    {
        this.ConnectionGroup = connectionGroup;
        this.Title = title;
    }

    public ConnectionGroupPresenter(UIConnectionGroupInfo connectionGroup, Func<UIConnectionInfo, ConnectionPresenter> createItemPresenter, string separator)
    {
        this.ConnectionGroup = connectionGroup;
        // Aggregate without a seed throws on an empty sequence, so a null or empty group gets an
        // empty title; e.g. titles "a (sa)" and "b (WINDOWS)" joined with ", " give "a (sa), b
        // (WINDOWS)".
        this.Title = connectionGroup == null || !connectionGroup.Any<UIConnectionInfo>() ? string.Empty : connectionGroup.Select<UIConnectionInfo, string>((Func<UIConnectionInfo, string>) (it => (string) createItemPresenter(it).Title)).Aggregate<string>((Func<string, string, string>) ((result, it) => (string) result + separator + it));
    }

    /// <summary>
    /// The group's connection titles, comma separated.
    /// </summary>
    public ConnectionGroupPresenter(UIConnectionGroupInfo connectionGroup)
        : this(connectionGroup, it => new ConnectionPresenter(it), ", ")
    {
    }

    /// <summary>
    /// Leaves ConnectionGroup null, so code reading it must handle a missing group.
    /// </summary>
    public ConnectionGroupPresenter(string dummy)
    {
        this.Title = dummy;
        this.ConnectionGroup = (UIConnectionGroupInfo) null;
    }

    public override string ToString() => this.Title;
}
