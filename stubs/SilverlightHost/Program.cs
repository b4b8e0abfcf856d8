// Stand-in for the Silverlight plug-in: it starts TestPicLang.App, shows its RootVisual, plays each
// argument as one user action and prints the page as XAML. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightContrib.Xaml;

namespace SilverlightHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			return Run(args, Console.Out, Console.Error);
		}

		/// <summary>
		/// An action is a tree item's header text, which clicks that item; #N, which clicks the Nth
		/// tree item in tree order, counted from 1; or NAME=VALUE, which moves the slider named NAME.
		/// What each action posts to the dispatcher runs after it.
		/// </summary>
		public static int Run(string[] actions, TextWriter output, TextWriter error)
		{
			var app = new TestPicLang.App();
			Act(app, app.OnStartup);
			foreach (var action in actions)
			{
				var elements = Elements(app.RootVisual).ToList();
				var items = elements.OfType<TreeViewItem>().ToList();
				var pair = action.Split('=', 2);
				if (action.StartsWith("#") && int.TryParse(action.Substring(1), out var n) && n >= 1 && n <= items.Count)
					Act(app, () => items[n - 1].IsSelected = true);
				else if (pair.Length == 2 && elements.OfType<Slider>().FirstOrDefault(s => s.Name == pair[0]) is Slider slider)
					Act(app, () => slider.Value = double.Parse(pair[1], CultureInfo.InvariantCulture));
				else if (items.FirstOrDefault(i => i.Header as string == action) is TreeViewItem item)
					Act(app, () => item.IsSelected = true);
				else
				{
					error.WriteLine("No tree item or slider for: " + action);
					return 2;
				}
			}
			Act(app, app.OnExit);
			output.WriteLine(XamlWriter.Save(app.RootVisual));
			return 0;
		}

		/// <summary>
		/// An exception that escapes goes to Application.UnhandledException; one that it leaves
		/// unhandled ends the program.
		/// </summary>
		static void Act(Application app, Action action)
		{
			for (var next = action; next != null; next = Deployment.Current.Dispatcher.TryTake(out var posted) ? posted : null)
			{
				try
				{
					next();
				}
				catch (Exception ex)
				{
					if (!app.OnUnhandledException(ex)) throw;
				}
			}
		}

		static IEnumerable<UIElement> Elements(UIElement element)
		{
			return new[] { element }.Concat(element.LogicalChildren.SelectMany(Elements));
		}
	}
}
