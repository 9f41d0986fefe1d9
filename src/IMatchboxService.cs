/*
 * IMatchboxService.cs - the service that publishes offer-wall points: its publisher passes each
 * amount of points, with the provider that granted them, to every subscriber.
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
