/*
 * IMatchboxService.cs - the service for offer-wall points: its publisher keeps the subscribers to
 * the points, and nothing publishes any.
 */
using System;

public interface IMatchboxService
{
	MatchboxPublisher getPublisher();
} // IMatchboxService

public class MatchboxPublisher
{
	private Action<int, OfferWallProviders> m_on_points_published = delegate { };

	//===========================================================
	public void subscribe(Action<int, OfferWallProviders> points_listener)
	{
		m_on_points_published += points_listener;

		return;
	} // subscribe()
} // MatchboxPublisher

// The game's IMatchboxService: one publisher for the offer-wall points.
public class MatchboxService : IMatchboxService
{
	private MatchboxPublisher m_publisher = new MatchboxPublisher();

	//===========================================================
	public MatchboxPublisher getPublisher()
	{
		return m_publisher;
	} // getPublisher()
} // MatchboxService
